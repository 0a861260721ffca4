using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Connections;
using Seldavex.PowerTools.Workbook.Connections.Relations;

namespace Seldavex.PowerTools.Workbook.V2.Connections
{
    /// <summary>
    /// Represents a connection to a delimited text file.
    /// </summary>
    [SeldavexConnectionType("csv")]
    public sealed class DelimitedTextFileConnection : 
        DirectoryBasedConnection,
        ICustomSqlConnection,
        IPasswordProtectedConnection
    {
        readonly ICustomSqlConnection _customSql;

        internal DelimitedTextFileConnection(IDataSourceConnectionContext context)
            : base(context)
        {
            // Runs before the helper is built, so a named connection fails construction outright.
            AssertNotANamedConnection();
            _customSql = new CustomSqlConnectionHelper(Raw);
        }

        /// <summary>
        /// Gets any custom SQL queries defined by the connection.
        /// </summary>
        /// <returns>
        /// Returns a list of <see cref="ICustomSqlQuery"/> objects.
        /// </returns>
        public IReadOnlyList<ICustomSqlQuery> GetCustomSqlQueries() => _customSql.GetCustomSqlQueries();

        #region IPasswordProtectedConnection

        /// <inheritdoc cref="IPasswordProtectedConnection.Password"/>
        public string? Password
        {
            get => GetRawString(c => c.Password);
            set => SetRawString(c => c.Password, value);
        }

        #endregion

        /// <summary>
        /// Specifies the single-byte character that is used to separate fields.
        /// </summary>
        /// <remarks>
        /// If this is a named connection, this will return the value of the first non-named connection.
        /// </remarks>
        public string? FieldSeparator
        {
            get
            {
                // Takes the first connection whose separator has a non-empty value; null when none
                // has one.
                foreach (var vConnection in Raw.Connections)
                {
                    var vSeparator = vConnection.Separator.DefaultNonEmptyValue();
                    if (vSeparator != null) return vSeparator;
                }

                return null;
            }
            set
            {
                // Null and empty are rejected first, so the length check below only has to stop
                // values longer than one character.
                Seldavex.PowerTools.Guard.AgainstNullOrEmpty(value, nameof(value));
                if (value!.Length > 1)
                    throw new System.ArgumentException("value must be exactly 1 character long");
                foreach (var vConnection in Raw.Connections)
                {
                    // Every connection gets the same separator, created where absent, so the
                    // getter then returns this value.
                    vConnection.Separator.SetAllOrCreateSingle(value);
                }
            }
        }
    }
}
