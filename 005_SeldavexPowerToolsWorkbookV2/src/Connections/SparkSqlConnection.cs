/*
 * Maps a Spark SQL connection onto the shared raw connection record, where the schema also serves
 * as the database: DatabaseName just reads and writes Schema. Changing Schema rewrites the schema
 * prefix of the existing table relations before storing the new value. Kerberos settings (service,
 * realm and FQDN) are delegated to a helper built over Raw, and table listing goes to a
 * schema-prefix relation helper.
 */
using System;
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Connections;
using Seldavex.PowerTools.Workbook.Connections.Relations;
using Seldavex.PowerTools.Workbook.Physical;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;

namespace Seldavex.PowerTools.Workbook.V2.Connections
{
    [SeldavexConnectionType("spark")]
    public sealed class SparkSqlConnection : DataSourceConnection,
        ISecureConnection, IUserConnection,
        IPasswordProtectedConnection, ITableSpecificConnection,
        IServerConnection, IServerNameConnection, ISupportInitialSql, IKerberosConnection, IServiceConnection, ISchemaAsDatabaseConnection, IDatabaseConnection, ISchemaConnection
    {
        private readonly TableRelationHelper<SchemaPrefixConnectionRelation> _tables;
        private readonly IKerberosConnection _kerberosConnection;

        internal SparkSqlConnection(IDataSourceConnectionContext context) : base(context)
        {
            _tables = new TableRelationHelper<SchemaPrefixConnectionRelation>(Raw);
            _kerberosConnection = new KerberosConnectionHelper(Raw);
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

        public string Schema
        {
            get => GetRawString(c => c.Schema);
            set
            {
                // Runs before the raw write so that the current Schema is passed as the old
                // prefix. The comparison mode is ordinal and ignores case, so an old prefix
                // "Sales" and a current Schema of "sales" count as equal.
                _tables.ReplaceQualifier(RelationParts.SchemaPrefix, Schema, value, StringComparison.OrdinalIgnoreCase);
                SetRawString(c => c.Schema, value);
            }
        }

        public string DatabaseName
        {
            // Setting DatabaseName goes through the Schema setter, so it also rewrites table
            // prefixes.
            get => Schema;
            set => Schema = value;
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

        public string InitialSql
        {
            get => GetRawString(c => c.OneTimeSql);
            set => SetRawString(c => c.OneTimeSql, value);
        }

        public string Service
        {
            // The helper field is typed as IKerberosConnection, so the cast is needed to reach its
            // IServiceConnection member. The value is kept by the Kerberos helper, not by this
            // class.
            get => ((IServiceConnection)_kerberosConnection).Service;
            set => ((IServiceConnection)_kerberosConnection).Service = value;
        }

        public string Realm
        {
            get => _kerberosConnection.Realm;
            set => _kerberosConnection.Realm = value;
        }

        public string Fqdn
        {
            get => _kerberosConnection.Fqdn;
            set => _kerberosConnection.Fqdn = value;
        }
    }
}
