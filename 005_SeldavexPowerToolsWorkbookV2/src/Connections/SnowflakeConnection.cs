/*
 * Maps a Snowflake connection onto the shared raw connection record, with most properties reading
 * and writing one raw field through GetRawString and SetRawString. Two setters do more than that.
 * Role also writes the raw Service field, and the explicit IServiceConnection.Service setter
 * routes back through Role, so the two fields stay equal whichever interface sets them. Changing
 * Server first rewrites the server part of the instance URL. Table listing and custom SQL come
 * from helpers built over Raw in the constructor.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Connections;
using Seldavex.PowerTools.Workbook.Connections.Relations;
using Seldavex.PowerTools.Workbook.Physical;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;

namespace Seldavex.PowerTools.Workbook.V2.Connections
{
    [SeldavexConnectionType("snowflake")]
    public sealed class SnowflakeConnection : DataSourceConnection,
        ISecureConnection, IUserConnection, IPasswordProtectedConnection,
        ITableSpecificConnection, IServerConnection, IServerNameConnection, IDatabaseConnection, ISchemaConnection, ISupportInitialSql,
        IServiceConnection, ICustomSqlConnection, IDerivedInstanceUrl, IOAuthConnection
    {
        private readonly ICustomSqlConnection _customSql;
        private readonly TableRelationHelper<SchemaPrefixConnectionRelation> _tables;

        internal SnowflakeConnection(IDataSourceConnectionContext context) : base(context)
        {
            _customSql = new CustomSqlConnectionHelper(Raw);
            _tables = new TableRelationHelper<SchemaPrefixConnectionRelation>(Raw);
        }

        public string Warehouse
        {
            get => GetRawString(c => c.Warehouse);
            set => SetRawString(c => c.Warehouse, value);
        }

        public string Role
        {
            get => GetRawString(c => c.Role);
            set
            {
                SetRawString(c => c.Role, value);
                // Mirrors the role into Service, which the Service getter reads back. For example,
                // setting Role to "ANALYST" makes IServiceConnection.Service return "ANALYST" as
                // well.
                SetRawString(c => c.Service, value);
            }
        }

        public string Server
        {
            get => GetRawString(c => c.Server);
            set
            {
                // Must run before the raw write because it passes the current Server as the old
                // value. If SetRawString ran first, the old and new values would already be equal.
                ReplaceInstanceUrlServer(Server, value);

                SetRawString(c => c.Server, value);
            }
        }

        public int? Port
        {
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

        public string DatabaseName
        {
            get => GetRawString(c => c.DbName);
            set => SetRawString(c => c.DbName, value);
        }

        public string InitialSql
        {
            get => GetRawString(c => c.OneTimeSql);
            set => SetRawString(c => c.OneTimeSql, value);
        }

        string IServiceConnection.Service
        {
            get => GetRawString(c => c.Service);
            // Goes through Role so that writing Service also updates the raw Role field, which
            // keeps both fields in step.
            set => Role = value;
        }

        public IReadOnlyList<ICustomSqlQuery> GetCustomSqlQueries() => _customSql.GetCustomSqlQueries();

        public string InstanceUrl
        {
            get => GetRawString(c => c.InstanceUrl);
            set => SetRawString(c => c.InstanceUrl, value);
        }
    }
}
