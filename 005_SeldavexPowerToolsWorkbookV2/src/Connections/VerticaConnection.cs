/*
 * Wraps a Vertica connection. Server, database, schema, user, password and initial SQL map onto
 * fields of the base class's raw connection record through GetRawString and SetRawString. Port
 * maps onto RawPort instead. Table and custom SQL lookups go to two helpers, both built in the
 * constructor over the same Raw connection.
 */
using Seldavex.PowerTools.Workbook.Physical;
using Seldavex.PowerTools.Workbook.Connections;
using Seldavex.PowerTools.Workbook.Connections.Relations;
using System;
using System.Collections.Generic;

namespace Seldavex.PowerTools.Workbook.V2.Connections
{
    /// <summary>
    /// Tags this class with the vertica connection type string.
    /// </summary>
    [SeldavexConnectionType("vertica")]
    public sealed class VerticaConnection :
        DataSourceConnection,
        ISecureConnection,
        IUserConnection,
        IPasswordProtectedConnection,
        ICustomSqlConnection,
        ITableSpecificConnection,
        ISupportInitialSql,
        IServerConnection,
        IServerNameConnection,
        IDatabaseConnection,
        ISchemaConnection
    {
        private readonly ICustomSqlConnection _customSql;
        private readonly TableRelationHelper<TableNameConnectionRelation> _tables;

        internal VerticaConnection(IDataSourceConnectionContext context) : base(context)
        {
            _customSql = new CustomSqlConnectionHelper(Raw);
            _tables = new TableRelationHelper<TableNameConnectionRelation>(Raw);
        }

        public string Server
        {
            get { return GetRawString(c => c.Server); }
            set { SetRawString(c => c.Server, value); }
        }

        public int? Port
        {
            // Port is not a string field; it goes through the base class's RawPort, so a null
            // value passes straight through in both directions.
            get { return RawPort; }
            set { RawPort = value; }
        }

        public string DatabaseName
        {
            get { return GetRawString(c => c.DbName); }
            set { SetRawString(c => c.DbName, value); }
        }

        /// ISchemaConnection
        public string Schema
        {
            get { return GetRawString(c => c.Schema); }
            set
            {
                // The Schema getter is read here, before SetRawString runs, so ReplaceQualifier
                // gets the old schema and the new value. It matches them with SchemaPrefix and
                // ignores case. Swapping these two statements would pass the new schema as both
                // arguments.
                _tables.ReplaceQualifier(RelationParts.SchemaPrefix, Schema, value, StringComparison.OrdinalIgnoreCase);
                SetRawString(c => c.Schema, value);
            }
        }

        public string InitialSql
        {
            get { return GetRawString(c => c.OneTimeSql); }
            set { SetRawString(c => c.OneTimeSql, value); }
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

        /// ISecureConnection
        public string Username
        {
            get { return GetRawString(c => c.Username); }
            set { SetRawString(c => c.Username, value); }
        }

        public string Password
        {
            get { return GetRawString(c => c.Password); }
            set { SetRawString(c => c.Password, value); }
        }
    }
}
