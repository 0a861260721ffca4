using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Connections;
using Seldavex.PowerTools.Workbook.Connections.Relations;

namespace Seldavex.PowerTools.Workbook.V2.Connections
{
    /// <summary>
    /// Represents an EMC Greenplum connection.
    /// </summary>
    [SeldavexConnectionType("greenplum")]
    public sealed class EmcGreenplumConnection :
        DataSourceConnection,
        ISecureConnection,
        ITableSpecificConnection,
        ICustomSqlConnection,
        ISupportInitialSql
    {
        /// <summary>
        /// Custom SQL and table lookups are delegated to helpers that read the same Raw connection
        /// data as the properties below, so this class only forwards to them.
        /// </summary>
        readonly ICustomSqlConnection _customSql;
        readonly ITableSpecificConnection _tables;

        internal EmcGreenplumConnection(IDataSourceConnectionContext context)
            : base(context)
        {
            // Both helpers take Raw, which the base constructor has set up by this point.
            _customSql = new CustomSqlConnectionHelper(Raw);
            // Tables are read as TableNameConnectionRelation items, so GetTables returns relations
            // of that kind.
            _tables = new TableRelationHelper<TableNameConnectionRelation>(Raw);
        }

        #region ISupportInitialSql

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

        #endregion

        /// <summary>
        /// Gets or sets the server name.
        /// </summary>
        /// <seealso cref="DataSourceConnection.RawServer"/>
        public string? Server
        {
            // Server, database and credentials all pass through GetRawString and SetRawString, so
            // they follow whatever read and write rules the base class applies to raw strings.
            get => GetRawString(c => c.Server);
            set => SetRawString(c => c.Server, value);
        }

        /// <summary>
        /// Gets or sets the server port number.
        /// </summary>
        /// <seealso cref="DataSourceConnection.RawPort"/>
        public int? Port
        {
            // Port is the one numeric setting and goes straight through RawPort instead of the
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
            // Username and Password satisfy ISecureConnection and are stored as plain raw strings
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
