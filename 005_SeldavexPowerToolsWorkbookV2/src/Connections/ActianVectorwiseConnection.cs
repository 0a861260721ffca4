using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Connections;
using Seldavex.PowerTools.Workbook.Connections.Relations;

namespace Seldavex.PowerTools.Workbook.V2.Connections
{
    /// <summary>
    /// Represents an Actian Vector connection.
    /// </summary>
    [SeldavexConnectionType("vectorwise")]
    public sealed class ActianVectorwiseConnection :
        DataSourceConnection,
        ISecureConnection,
        ITableSpecificConnection,
        ICustomSqlConnection
    {
        /// <summary>
        /// Custom SQL and table lookups are delegated to helpers bound to the same Raw connection
        /// data, so this class only forwards to them.
        /// </summary>
        readonly ICustomSqlConnection _customSql;
        readonly ITableSpecificConnection _tables;

        internal ActianVectorwiseConnection(IDataSourceConnectionContext context)
            : base(context)
        {
            // Both helpers take Raw, which the base constructor has set up by this point.
            _customSql = new CustomSqlConnectionHelper(Raw);
            // Tables are read as TableNameConnectionRelation items, so GetTables returns relations
            // of that kind.
            _tables = new TableRelationHelper<TableNameConnectionRelation>(Raw);
        }

        /// <summary>
        /// Gets or sets the server name.
        /// </summary>
        /// <remarks>
        /// If this connection is embedded within a published data source that has not been published, this value will return an empty string.
        /// </remarks>
        /// <seealso cref="DataSourceConnection.RawServer"/>
        public string? Server
        {
            // Server, database, schema and credentials all go through GetRawString and
            // SetRawString, so they share the base class's rules for raw strings.
            get => GetRawString(c => c.Server);
            set => SetRawString(c => c.Server, value);
        }

        /// <summary>
        /// Gets or sets the server port number.
        /// </summary>
        /// <seealso cref="DataSourceConnection.RawPort"/>
        public int? Port
        {
            // Port is the only numeric setting and passes straight through RawPort rather than the
            // string accessors.
            get => RawPort;
            set => RawPort = value;
        }

        /// <summary>
        /// Gets or sets the database name.
        /// </summary>
        /// <remarks>
        /// If this connection is embedded within a published data source that has not been published, this value will return an empty string.
        /// </remarks>
        /// <seealso cref="DataSourceConnection.RawDbName"/>
        public string? DatabaseName
        {
            get => GetRawString(c => c.DbName);
            set => SetRawString(c => c.DbName, value);
        }

        /// <summary>
        /// Gets or sets the schema name.
        /// </summary>
        /// <seealso cref="DataSourceConnection.RawSchema"/>
        public string? Schema
        {
            get => GetRawString(c => c.Schema);
            set => SetRawString(c => c.Schema, value);
        }

        #region ITableSpecificConnection

        /// <inheritdoc cref="ITableSpecificConnection.GetTableNames"/>
        public IEnumerable<string> GetTableNames() => _tables.GetTableNames();

        /// <inheritdoc cref="ITableSpecificConnection.GetTables"/>
        public IConnectionRelation[] GetTables() => _tables.GetTables();

        #endregion

        #region ICustomSqlConnection

        /// <summary>
        /// Gets any custom SQL queries defined by the connection.
        /// </summary>
        /// <returns>
        /// Returns a list of <see cref="ICustomSqlQuery"/> objects.
        /// </returns>
        public IReadOnlyList<ICustomSqlQuery> GetCustomSqlQueries() => _customSql.GetCustomSqlQueries();

        #endregion

        /// <inheritdoc cref="ISecureConnection.Username"/>
        public string? Username
        {
            // Username and Password satisfy ISecureConnection and are kept as plain raw strings
            // like the other settings.
            get => GetRawString(c => c.Username);
            set => SetRawString(c => c.Username, value);
        }

        /// <inheritdoc cref="ISecureConnection.Password"/>
        public string? Password
        {
            get => GetRawString(c => c.Password);
            set => SetRawString(c => c.Password, value);
        }
    }
}
