/*
 * Exposes Oracle connection settings, where a service name sits alongside server and port, and
 * one-time SQL is surfaced as InitialSql. Custom SQL and schema-prefixed table relations come from
 * helpers built over Raw in the constructor. The schema doubles as the database: the explicit
 * IDatabaseConnection.DatabaseName reads and writes Schema, so writing it through that interface
 * also retargets table relations.
 */
using System;
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Connections;
using Seldavex.PowerTools.Workbook.Connections.Relations;

namespace Seldavex.PowerTools.Workbook.V2.Connections
{
    [SeldavexConnectionType("oracle")]
    public sealed class OracleConnection : DataSourceConnection,
        ISecureConnection,
        ICustomSqlConnection,
        ITableSpecificConnection,
        IServerConnection,
        IServiceConnection,
        ISupportInitialSql,
        ISchemaAsDatabaseConnection, IDatabaseConnection
    {
        private readonly ICustomSqlConnection _customSql;
        private readonly TableRelationHelper<SchemaPrefixConnectionRelation> _tables;

        internal OracleConnection(IDataSourceConnectionContext context)
            : base(context)
        {
            _customSql = new CustomSqlConnectionHelper(Raw);
            _tables = new TableRelationHelper<SchemaPrefixConnectionRelation>(Raw);
        }

        public string Server
        {
            get => GetRawString(x => x.Server);
            set => SetRawString(x => x.Server, value);
        }

        public int? Port
        {
            get => RawPort;
            set => RawPort = value;
        }

        public string Service
        {
            get => GetRawString(x => x.Service);
            set => SetRawString(x => x.Service, value);
        }

        public string Schema
        {
            get => GetRawString(x => x.Schema);
            set
            {
                // Reads the old Schema before storing the new one; reversing the order would make
                // old and new equal. Qualifiers are matched case-insensitively.
                _tables.ReplaceQualifier(RelationParts.SchemaPrefix, Schema, value, StringComparison.OrdinalIgnoreCase);
                SetRawString(x => x.Schema, value);
            }
        }

        public string InitialSql
        {
            // Stored in the OneTimeSql attribute, not under a name matching the property.
            get => GetRawString(x => x.OneTimeSql);
            set => SetRawString(x => x.OneTimeSql, value);
        }

        public IEnumerable<string> GetTableNames() => _tables.GetTableNames();
        public IConnectionRelation[] GetTables() => _tables.GetTables();

        public IReadOnlyList<ICustomSqlQuery> GetCustomSqlQueries() => _customSql.GetCustomSqlQueries();

        public string Username
        {
            get => GetRawString(x => x.Username);
            set => SetRawString(x => x.Username, value);
        }

        public string Password
        {
            get => GetRawString(x => x.Password);
            set => SetRawString(x => x.Password, value);
        }

        string IDatabaseConnection.DatabaseName
        {
            // Routing through the Schema property rather than the raw attribute keeps table
            // qualifiers in step when callers use the interface.
            get => Schema;
            set => Schema = value;
        }
    }
}
