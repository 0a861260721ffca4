using System;
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Connections.Relations;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Connections
{
    /// <summary>
    /// Handles Teradata connections; for DatabaseName the schema acts as the database.
    /// </summary>
    [SeldavexConnectionType("teradata")]
    public sealed class TeradataConnection :
        Connection, ISecureConnection, IUserConnection, IPasswordProtectedConnection, ICustomSqlConnection, ITableSpecificConnection,
        ISupportInitialSql, IServerConnection, IServerNameConnection, IKerberosConnection, IServiceConnection, ISchemaAsDatabaseConnection,
        IDatabaseConnection, ISchemaConnection, IEncryptedConnection
    {
        private readonly ICustomSqlConnection _customSql;
        private readonly TableRelationHelper<SchemaPrefixConnectionRelation> _tables;
        private readonly IKerberosConnection _kerberosConnection;

        internal TeradataConnection(IRawDataSourceConnection xml) : base(xml)
        {
            _customSql = new CustomSqlConnectionHelper(this);
            _tables = new TableRelationHelper<SchemaPrefixConnectionRelation>(this);
            _kerberosConnection = new KerberosConnectionHelper(this);
        }

        /// <summary>
        /// Seldavex uses this to determine which authentication method to use to connect to Teradata.
        /// Standard is Username/Password while Kerberos is via a Kerberos Service
        /// </summary>
        public TeradataAuthMode Authentication
        {
            get => GetRawEnum<TeradataAuthMode>(c => c.Authentication).GetValueOrDefault();
            set => SetRawEnum<TeradataAuthMode>(c => c.Authentication, value);
        }

        /// <summary>
        /// Hostname of computer where Teradata is running
        /// </summary>
        public string Server
        {
            get => RawServer;
            set => RawServer = value;
        }

        /// <summary>
        /// Port to communicate Teradata
        /// </summary>
        public int? Port
        {
            get => RawPort;
            set => RawPort = value;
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
                // Table qualifiers are renamed before RawSchema changes, because the old value is
                // read from Schema.
                _tables.ReplaceQualifier(RelationParts.SchemaPrefix, Schema, value, StringComparison.OrdinalIgnoreCase);
                RawSchema = value;
            }
        }

        /// <summary>
        /// This property exists to simplify switching the data source from/to Standard/Kerberos connection.
        /// 
        /// Mode is determined by the associated authentication setting (ie. teradata.authentication attribute)
        /// <see cref="Authentication"/>
        /// 
        /// CAUTION: though this similar to a Setter and has potential side effects, it does not make changes 
        /// to the underlying XML unless there is an update available and new value set.
        /// </summary>
        public string Service
        {
            get => _kerberosConnection.Service;
            set => _kerberosConnection.Service = value;
        }

        /// <summary>
        /// This property exists to simplify switching the data source from/to Standard/Kerberos connection.
        /// 
        /// Mode is determined by the associated authentication setting (ie. teradata.authentication attribute)
        /// <see cref="Authentication"/>
        /// 
        /// Specifies the Realm to include with the username to connect with. This will be combined on the end of 
        /// the Username, such as "user@EXAMPLE.COM"
        /// 
        /// CAUTION: though this similar to a Setter and has potential side effects, it does not make changes 
        /// to the underlying XML unless there is an update available and new value set.
        /// </summary>
        public string Realm
        {
            get => _kerberosConnection.Realm;
            set => _kerberosConnection.Realm = value;
        }


        /// <summary>
        /// This property exists to simplify switching the data source from/to Standard/Kerberos connection.
        /// 
        /// Mode is determined by the associated authentication setting (ie. teradata.authentication attribute)
        /// <see cref="Authentication"/>
        /// 
        /// Specifies the host name of the server to authenticate with to get a Kerberos ticket. 
        /// Defaults to the `Server` (ie. teradata.server attribute) if unset.
        /// 
        /// CAUTION: though this similar to a Setter and has potential side effects, it does not make changes 
        /// to the underlying XML unless there is an update available and new value set.
        /// </summary>
        public string Fqdn
        {
            get => _kerberosConnection.Fqdn;
            set => _kerberosConnection.Fqdn = value;
        }

        /// <summary>
        /// Sets the SQL to be run on first connect to a Teradata server which includes this connection.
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

        /// <summary>
        /// Explicit implementation; reads and writes Schema, so table qualifiers are rewritten too.
        /// </summary>
        string IDatabaseConnection.DatabaseName
        {
            get => this.Schema;
            set => this.Schema = value;
        }

        public EncryptionMode EncryptionMode
        {
            // A missing encryption attribute reads as the enum default value.
            get => GetRawEnum<EncryptionMode>(c => c.EncryptionMode).GetValueOrDefault();
            set => SetRawEnum<EncryptionMode>(c => c.EncryptionMode, value);
        }
    }
}
