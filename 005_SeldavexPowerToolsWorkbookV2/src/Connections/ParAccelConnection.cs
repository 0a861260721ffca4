/*
 * Exposes ParAccel connection settings for server, port, database, schema and credentials as
 * direct reads and writes of raw attributes. Custom SQL and table relations come from helpers
 * built over Raw in the constructor. Tables are modeled by plain table names.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Connections;
using Seldavex.PowerTools.Workbook.Connections.Relations;

namespace Seldavex.PowerTools.Workbook.V2.Connections
{
    [SeldavexConnectionType("paraccel")]
    public sealed class ParAccelConnection : DataSourceConnection,
        ISecureConnection,
        ICustomSqlConnection,
        ITableSpecificConnection,
        IServerConnection,
        IDatabaseConnection
    {
        private readonly ICustomSqlConnection _customSql;
        /// <summary>
        /// Typed by interface, but the concrete helper uses TableNameConnectionRelation rather than
        /// the schema-prefix variant.
        /// </summary>
        private readonly ITableSpecificConnection _tables;

        internal ParAccelConnection(IDataSourceConnectionContext context)
            : base(context)
        {
            _customSql = new CustomSqlConnectionHelper(Raw);
            _tables = new TableRelationHelper<TableNameConnectionRelation>(Raw);
        }

        public string Server
        {
            get => GetRawString(c => c.Server);
            set => SetRawString(c => c.Server, value);
        }

        public int? Port
        {
            get => RawPort;
            set => RawPort = value;
        }

        public string DatabaseName
        {
            get => GetRawString(c => c.DbName);
            set => SetRawString(c => c.DbName, value);
        }

        public string Schema
        {
            get => GetRawString(c => c.Schema);
            // Stores the value only; existing table relations are not rewritten when the schema
            // changes.
            set => SetRawString(c => c.Schema, value);
        }

        /// <summary>
        /// Both lookups and the custom SQL query pass straight through to the helpers without
        /// filtering.
        /// </summary>
        public IEnumerable<string> GetTableNames() => _tables.GetTableNames();
        public IConnectionRelation[] GetTables() => _tables.GetTables();
        public IReadOnlyList<ICustomSqlQuery> GetCustomSqlQueries() => _customSql.GetCustomSqlQueries();

        public string Username
        {
            get => GetRawString(c => c.Username);
            set => SetRawString(c => c.Username, value);
        }

        public string Password
        {
            get => GetRawString(c => c.Password);
            set => SetRawString(c => c.Password, value);
        }
    }
}
