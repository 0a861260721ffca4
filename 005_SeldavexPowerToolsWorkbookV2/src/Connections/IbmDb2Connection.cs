/*
 * Maps an IBM Db2 data source onto the raw connection record kept by the base class. Server, port,
 * database, schema, user, password and initial SQL are direct reads and writes of raw fields.
 * Custom SQL queries and table relations come from two helpers built over the same Raw data.
 * Unlike IbmNetezzaConnection, this class also implements ISupportInitialSql, backed by the
 * OneTimeSql field.
 */
namespace Seldavex.PowerTools.Workbook.V2.Connections
{
    using System.Collections.Generic;
    using Seldavex.PowerTools.Workbook.Connections;
    using Seldavex.PowerTools.Workbook.Connections.Relations;
    using Seldavex.PowerTools.Workbook.Physical;

    /// <summary>
    /// Defines the <see cref="IbmDb2Connection" />.
    /// </summary>
    [SeldavexConnectionType("db2")]
    public sealed class IbmDb2Connection : DataSourceConnection, ISecureConnection, IUserConnection, IPasswordProtectedConnection, ICustomSqlConnection, ITableSpecificConnection, ISupportInitialSql, IServerConnection, IServerNameConnection, IDatabaseConnection
    {
        /// <summary>
        /// Defines the _customSql.
        /// </summary>
        private readonly ICustomSqlConnection _customSql;

        /// <summary>
        /// Defines the _tables.
        /// </summary>
        private readonly ITableSpecificConnection _tables;

        /// <summary>
        /// Initializes a new instance of the <see cref="IbmDb2Connection"/> class.
        /// </summary>
        /// <param name="context">The <see cref="IDataSourceConnectionContext"/>.</param>
        internal IbmDb2Connection(IDataSourceConnectionContext context) : base(context)
        {
            // The base constructor has already run at this point, so Raw is available to the
            // helpers. The fields are readonly, so each helper lives as long as the connection.
            _customSql = new CustomSqlConnectionHelper(Raw);
            _tables = new TableRelationHelper<TableNameConnectionRelation>(Raw);
        }

        /// <inheritdoc />
        public string Server
        {
            get => GetRawString(c => c.Server);
            set => SetRawString(c => c.Server, value);
        }

        /// <inheritdoc/>
        public int? Port
        {
            // Port goes through the base's RawPort, so it is typed as a nullable int rather than
            // text like the other settings.
            get => RawPort;
            set => RawPort = value;
        }

        /// <inheritdoc/>
        public string DatabaseName
        {
            // The database name and schema are separate raw fields here (DbName and Schema),
            // whereas HortonworksHadoopHiveConnection maps DatabaseName onto Schema itself.
            get => GetRawString(c => c.DbName);
            set => SetRawString(c => c.DbName, value);
        }

        /// <inheritdoc/>
        public string Schema
        {
            get => GetRawString(c => c.Schema);
            set => SetRawString(c => c.Schema, value);
        }

        /// <inheritdoc />
        public string InitialSql
        {
            // Initial SQL uses the same OneTimeSql field as HadoopConnectionBase.
            get => GetRawString(c => c.OneTimeSql);
            set => SetRawString(c => c.OneTimeSql, value);
        }

        /// <inheritdoc/>
        public IEnumerable<string> GetTableNames() => _tables.GetTableNames();

        /// <inheritdoc/>
        public IConnectionRelation[] GetTables() => _tables.GetTables();

        /// <inheritdoc/>
        public IReadOnlyList<ICustomSqlQuery> GetCustomSqlQueries() => _customSql.GetCustomSqlQueries();

        /// <inheritdoc />
        public string Username
        {
            get => GetRawString(c => c.Username);
            set => SetRawString(c => c.Username, value);
        }

        /// <inheritdoc />
        public string Password
        {
            get => GetRawString(c => c.Password);
            set => SetRawString(c => c.Password, value);
        }
    }
}
