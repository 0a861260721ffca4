/*
 * Wraps the raw connection record of an "exasolution" connection, exposing server, port, schema
 * and credentials as properties that read and write fields of that record through the base class
 * helpers. Table listing and custom SQL queries are handed to two helper objects, both built from
 * the same raw record in the constructor. The schema also serves as the database name.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Connections;
using Seldavex.PowerTools.Workbook.Connections.Relations;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.V2.Connections
{
    [SeldavexConnectionType("exasolution")]
    public sealed class ExaSolutionConnection : DataSourceConnection, ISecureConnection, IUserConnection, IPasswordProtectedConnection, ICustomSqlConnection, ITableSpecificConnection, IServerConnection, IServerNameConnection, ISchemaAsDatabaseConnection, IDatabaseConnection, ISchemaConnection
    {
        private readonly ICustomSqlConnection _customSql;
        private readonly ITableSpecificConnection _tables;
        /// <summary>
        /// Both helpers read from Raw, so they see the same record that the property setters
        /// change.
        /// </summary>
        internal ExaSolutionConnection(IDataSourceConnectionContext context) : base(context)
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
            // Port goes through the base class RawPort property instead of the string helpers, so
            // it stays a nullable integer.
            get => RawPort;
            set => RawPort = value;
        }

        public string Schema
        {
            get => GetRawString(c => c.Schema);
            set => SetRawString(c => c.Schema, value);
        }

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

        /// <summary>
        /// This explicit implementation maps DatabaseName onto Schema. Setting either one writes
        /// the same Schema field, so the two can never hold different values.
        /// </summary>
        string IDatabaseConnection.DatabaseName
        {
            get => Schema;
            set => Schema = value;
        }
    }
}
