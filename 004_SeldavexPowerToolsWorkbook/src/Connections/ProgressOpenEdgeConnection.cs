/*
 * Wraps a raw data-source connection as a Progress OpenEdge connection, exposing server, port,
 * database, schema and credentials as direct pass-throughs to the base class's Raw properties.
 * Table listing and custom SQL listing are delegated to two helpers that the constructor builds
 * over this same instance. No property validates or transforms its value, so a null passes
 * straight into the raw connection.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Connections.Relations;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Connections
{
    /// <summary>
    /// This connection type corresponds to Progress Open Edge connection type in Seldavex
    /// </summary>
    [SeldavexConnectionType("progressopenedge")]
    public sealed class ProgressOpenEdgeConnection : Connection,
        ISecureConnection,
        ICustomSqlConnection,
        ITableSpecificConnection,
        IDatabaseConnection
    {
        private readonly ICustomSqlConnection _customSql;
        private readonly ITableSpecificConnection _tables;

        internal ProgressOpenEdgeConnection(IRawDataSourceConnection xml) : base(xml)
        {
            // Each helper is given this instance, so table and custom SQL queries are answered
            // from this connection's own state.
            _customSql = new CustomSqlConnectionHelper(this);
            // Tables are modelled with TableNameConnectionRelation here, whereas Redshift and
            // Snowflake use SchemaPrefixConnectionRelation.
            _tables = new TableRelationHelper<TableNameConnectionRelation>(this);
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
    }
}
