/*
 * Maps a Sybase IQ connection onto the shared raw connection record that the base class exposes as
 * Raw. Server, database, schema, credential and initial-SQL properties each read and write one raw
 * field through GetRawString and SetRawString, and Port goes through the base RawPort. Listing
 * tables and custom SQL queries is handed to two helpers that the constructor builds over the same
 * Raw object, so the class itself holds no state beyond those two helper references.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Connections;
using Seldavex.PowerTools.Workbook.Connections.Relations;
using Seldavex.PowerTools.Workbook.Physical;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;

namespace Seldavex.PowerTools.Workbook.V2.Connections
{
    [SeldavexConnectionType("sybaseiq")]
    public sealed class SapSybaseIQConnection
        : DataSourceConnection, ISecureConnection, IUserConnection, IPasswordProtectedConnection, ICustomSqlConnection, ITableSpecificConnection, IServerConnection, IServerNameConnection, IDatabaseConnection, ISupportInitialSql
    {
        private readonly ICustomSqlConnection _customSql;
        private readonly ITableSpecificConnection _tables;

        internal SapSybaseIQConnection(IDataSourceConnectionContext context) : base(context)
        {
            _customSql = new CustomSqlConnectionHelper(Raw);
            // Table relations here are plain table names rather than schema-prefixed ones, and the
            // Schema setter below only writes the raw field; it does no prefix rewriting the way
            // the Spark connection does.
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

        public string InitialSql
        {
            // Initial SQL is stored in the raw OneTimeSql field, not in a field named after the
            // property.
            get => GetRawString(c => c.OneTimeSql);
            set => SetRawString(c => c.OneTimeSql, value);
        }
    }
}
