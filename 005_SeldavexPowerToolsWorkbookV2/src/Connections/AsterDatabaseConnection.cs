using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Connections;
using Seldavex.PowerTools.Workbook.Connections.Relations;

namespace Seldavex.PowerTools.Workbook.V2.Connections
{
    /// <summary>
    /// Represents a Teradata Aster database connection.
    /// </summary>
    [SeldavexConnectionType("asterncluster")]
    public sealed class AsterDatabaseConnection :
        DataSourceConnection,
        ISecureConnection,
        ITableSpecificConnection,
        ICustomSqlConnection,
        ISupportInitialSql
    {
        /// <summary>
        /// Custom SQL and table lookups are delegated to helpers over the same Raw data the
        /// properties below use.
        /// </summary>
        readonly ICustomSqlConnection _customSql;
        readonly ITableSpecificConnection _tables;

        internal AsterDatabaseConnection(IDataSourceConnectionContext context)
            : base(context)
        {
            // Both helpers take Raw, which the base constructor has set up by this point.
            _customSql = new CustomSqlConnectionHelper(Raw);
            _tables = new TableRelationHelper<TableNameConnectionRelation>(Raw);
        }

        /// <summary>
        /// Gets or sets the server name.
        /// </summary>
        public string? Server
        {
            // Text settings go through GetRawString and SetRawString, so they share the base
            // class's rules for raw strings.
            get => GetRawString(c => c.Server);
            set => SetRawString(c => c.Server, value);
        }

        /// <summary>
        /// Gets or sets the server port number.
        /// </summary>
        public int? Port
        {
            // Port is the only numeric setting and passes straight through RawPort.
            get => RawPort;
            set => RawPort = value;
        }

        /// <summary>
        /// Gets or sets the database name.
        /// </summary>
        public string? DatabaseName
        {
            get => GetRawString(c => c.DbName);
            set => SetRawString(c => c.DbName, value);
        }

        /// <summary>
        /// Gets or sets the schema name.
        /// </summary>
        public string? Schema
        {
            get => GetRawString(c => c.Schema);
            set => SetRawString(c => c.Schema, value);
        }

        /// <summary>
        /// Gets or sets the initial SQL statement executed when Tableau Desktop connects to the data source.
        /// </summary>
        /// <seealso cref="DataSourceConnection.RawOneTimeSql"/>
        public string? InitialSql
        {
            // Initial SQL is stored in the raw OneTimeSql field rather than in a field of its own.
            get => GetRawString(c => c.OneTimeSql);
            set => SetRawString(c => c.OneTimeSql, value);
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
            // Username and Password satisfy ISecureConnection and are kept as plain raw strings.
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
