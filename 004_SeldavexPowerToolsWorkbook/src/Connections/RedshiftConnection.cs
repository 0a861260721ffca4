/*
 * Presents a raw data-source connection as an Amazon Redshift connection. Server, port, database,
 * schema and credentials pass straight through to the base Raw properties. Tables, custom SQL
 * queries and the SSL flag are delegated to helpers created over this instance. SSL state is not
 * stored here: RequiresSsl reads and writes the sslmode values that SslModeConnectionHelper
 * manages on the underlying connections.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Connections.Relations;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Connections
{
    /// <summary>
    /// This connection type corresponds to a Amazon Redshift connection
    /// </summary>
    [SeldavexConnectionType("redshift")]
    public sealed class RedshiftConnection : Connection,
        ISecureConnection,
        ICustomSqlConnection,
        ITableSpecificConnection,
        ISslConnection,
        ISchemaConnection
    {
        private readonly ICustomSqlConnection _customSql;
        private readonly ITableSpecificConnection _tables;
        private readonly ISslConnection _sslConnection;

        internal RedshiftConnection(IRawDataSourceConnection xml) : base(xml)
        {
            _customSql = new CustomSqlConnectionHelper(this);
            // Relations are typed as SchemaPrefixConnectionRelation, the same choice as Snowflake
            // and Spark SQL, unlike the table-name relation used by the SAP and OpenEdge types.
            _tables = new TableRelationHelper<SchemaPrefixConnectionRelation>(this);
            _sslConnection = new SslModeConnectionHelper(this);
        }

        public string Server
        {
            get => RawServer;
            set => RawServer = value;
        }

        public int? Port
        {
            get => RawPort;
            set => RawPort = value;
        }

        public string DatabaseName
        {
            get => RawDatabaseName;

            set => RawDatabaseName = value;
        }


        public string Schema
        {
            get => RawSchema;
            set => RawSchema = value;
        }

        public IEnumerable<string> GetTableNames()
        {
            return _tables.GetTableNames();
        }

        public IConnectionRelation[] GetTables()
        {
            return _tables.GetTables();
        }

        public IReadOnlyList<ICustomSqlQuery> GetCustomSqlQueries()
        {
            return _customSql.GetCustomSqlQueries();
        }

        public string Username
        {
            get => RawUsername;
            set => RawUsername = value;
        }

        public string Password
        {
            get => RawPassword;
            set => RawPassword = value;
        }

        /// <summary>
        /// Reads true when any underlying connection has sslmode set to require; setting false
        /// clears sslmode on each one.
        /// </summary>
        public bool RequiresSsl
        {
            get => _sslConnection.RequiresSsl;
            set => _sslConnection.RequiresSsl = value;
        }
    }
}
