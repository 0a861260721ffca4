using System;
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Connections.Relations;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Connections
{
    /// <summary>
    /// Handles Vertica connections with a separate database name and schema.
    /// </summary>
    [SeldavexConnectionType("vertica")]
    public sealed class VerticaConnection :
        Connection, ISecureConnection, IUserConnection, IPasswordProtectedConnection, ICustomSqlConnection, ITableSpecificConnection,
        ISupportInitialSql, IServerConnection, IServerNameConnection, IDatabaseConnection, ISchemaConnection
    {
        private readonly ICustomSqlConnection _customSql;
        private readonly TableRelationHelper<SchemaPrefixConnectionRelation> _tables;

        internal VerticaConnection(IRawDataSourceConnection xml) : base(xml)
        {
            _customSql = new CustomSqlConnectionHelper(this);
            _tables = new TableRelationHelper<SchemaPrefixConnectionRelation>(this);
        }

        /// <summary>
        /// Hostname of computer where Vertica is running
        /// </summary>
        public string Server
        {
            get => RawServer;
            set => RawServer = value;
        }

        /// <summary>
        /// Port to communicate Vertica
        /// </summary>
        public int? Port
        {
            get => RawPort;
            set => RawPort = value;
        }

        /// <summary>
        /// The name of the database on Vertica Server to connect to
        /// </summary>
        public string DatabaseName
        {
            get => RawDatabaseName;
            set => RawDatabaseName = value;
        }

        /// <summary>
        /// Specifies the default schema to to find and use for unqualified tables.
        /// 
        /// Important to note that Seldavex is not syncing or editing the schema in the logical, 
        /// so tables may reference an old schema and won't be easily updated. *Currently using 
        /// this method will break most/all Table level features until that work is completed.*
        /// </summary>
        public string Schema
        {
            get => RawSchema;
            set
            {
                // Table qualifiers are renamed before RawSchema changes, so the lookup still finds
                // the old schema.
                _tables.ReplaceQualifier(RelationParts.SchemaPrefix, Schema, value, StringComparison.OrdinalIgnoreCase);
                RawSchema = value;
            }
        }

        /// <summary>
        /// Sets the SQL to be run on first connect to a Vertica server which includes this connection.
        /// </summary>
        public string InitialSql
        {
            get => RawOneTimeSql;
            set => RawOneTimeSql = value;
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
