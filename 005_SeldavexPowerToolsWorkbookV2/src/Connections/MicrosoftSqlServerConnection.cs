/*
 * Presents a SQL Server connection as typed properties over the raw record. Table lists, custom
 * SQL, Kerberos and SSL settings go to helpers that each wrap Raw, so they all read and write the
 * same record. Server and Port share one raw field split by a separator. BuildConnectionString
 * turns the properties into a SqlClient connection string, and CreateConnection obtains a
 * DbConnection from the provider helper and assigns it that string.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Connections;
using Seldavex.PowerTools.Workbook.Connections.Relations;
using System.Data.Common;
using System.Data.SqlClient;

namespace Seldavex.PowerTools.Workbook.V2.Connections
{
    [SeldavexConnectionType("sqlserver")]
    public sealed class MicrosoftSqlServerConnection : DataSourceConnection, ISecureConnection, IUserConnection,
        IPasswordProtectedConnection, ICustomSqlConnection, 
        ITableSpecificConnection, IServerConnection, IServerNameConnection, IDatabaseConnection,
        IKerberosConnection, IServiceConnection, ISslConnection, IDbProviderConnection, ISupportInitialSql
    {
        #region Constructor

        /// <summary>
        /// The raw Server field holds host and port together as "host, port", and the base helpers
        /// split and join on this separator. BuildConnectionString instead joins them with a bare
        /// comma.
        /// </summary>
        private const string SERVER_PORT_SEPARATOR = ", ";
        
        private readonly ICustomSqlConnection _customSql;
        private readonly ITableSpecificConnection _tables;
        private readonly IKerberosConnection _kerberosConnection;
        private readonly ISslConnection _sslConnection;
        private readonly DbProviderConnectionHelper _dbProvider;
        
        internal MicrosoftSqlServerConnection(IDataSourceConnectionContext context)
            : base(context)
        {
            _customSql = new CustomSqlConnectionHelper(Raw);
            // Table relations here are schema-prefixed, unlike MySqlConnection, which uses plain
            // table names.
            _tables = new TableRelationHelper<SchemaPrefixConnectionRelation>(Raw);
            _kerberosConnection = new KerberosConnectionHelper(Raw);
            _sslConnection = new SslModeConnectionHelper(Raw);
            // The provider is looked up by its ADO.NET invariant name, and none of these members
            // is marked Windows-only.
            _dbProvider = new DbProviderConnectionHelper("System.Data.SqlClient");
        }
        #endregion
        
        // Server
        public MicrosoftSqlServerAuthMode Authentication
        {
            get => GetRawEnum<MicrosoftSqlServerAuthMode>(x => x.Authentication) ?? default;
            // Writing the default mode stores null, which the getter's fallback reads back as the
            // default.
            set => SetRawEnum<MicrosoftSqlServerAuthMode>(x => x.Authentication, value == default ? null : value);
        }

        public string InitialSql
        {
            // The initial SQL is kept in the raw OneTimeSql field.
            get => GetRawString(x => x.OneTimeSql);
            set => SetRawString(x => x.OneTimeSql, value);
        }

        public string Server
        {
            get => GetServerFromServerField(SERVER_PORT_SEPARATOR);
            set => SetServerInServerField(value, SERVER_PORT_SEPARATOR);
        }

        public int? Port
        {
            get => GetPortFromServerField(SERVER_PORT_SEPARATOR);
            set => SetPortInServerField(value, SERVER_PORT_SEPARATOR);
        }

        // Database
        public string DatabaseName
        {
            get => GetRawString(x => x.DbName);
            set => SetRawString(x => x.DbName, value);
        }

        public IEnumerable<string> GetTableNames() => _tables.GetTableNames();
        public IConnectionRelation[] GetTables() => _tables.GetTables();

        public IReadOnlyList<ICustomSqlQuery> GetCustomSqlQueries() => _customSql.GetCustomSqlQueries();

        //User
        public string Username
        {
            get => GetRawString(x => x.Username);
            set => SetRawString(x => x.Username, value);
        }

        //Password
        public string Password
        {
            get => GetRawString(x => x.Password);
            set => SetRawString(x => x.Password, value);
        }
        
        // Kerberos
        public string Service
        {
            get => _kerberosConnection.Service;
            set => _kerberosConnection.Service = value;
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

        // SSL
        public bool RequiresSsl
        {
            get => _sslConnection.RequiresSsl;
            set => _sslConnection.RequiresSsl = value;
        }

        public string BuildConnectionString()
        {
            var connectionStringBuilder = new SqlConnectionStringBuilder();
            
            connectionStringBuilder.DataSource = Server;
            // For example, Server "db01" with Port 1433 gives a DataSource of "db01,1433". With no
            // port, the DataSource is the bare server name.
            if (Port != null) connectionStringBuilder.DataSource += "," + Port.Value;
            
            connectionStringBuilder.InitialCatalog = DatabaseName;
            
            // Encryption follows the SSL helper's flag directly, so false turns it off rather than
            // leaving it unset.
            connectionStringBuilder.Encrypt = RequiresSsl;

            // Both username/password modes, including the Kerberos cache variant, send explicit
            // credentials. The plain Kerberos credential cache mode switches to integrated
            // security instead. Any other mode sets neither, leaving the builder's defaults.
            if (Authentication == MicrosoftSqlServerAuthMode.UsernamePassword ||
                Authentication == MicrosoftSqlServerAuthMode.KerberosCredentialCacheWithUsernamePasswordAuth)
            {
                connectionStringBuilder.UserID = Username;
                connectionStringBuilder.Password = Password;
            }
            else if (Authentication == MicrosoftSqlServerAuthMode.KerberosCredentialCache)
            {
                connectionStringBuilder.IntegratedSecurity = true;
            }

            return connectionStringBuilder.ConnectionString;
        }

        public bool IsDbProviderAvailable() => _dbProvider.IsDbProviderAvailable();
        public DbProviderFactory GetDbProviderFactory() => _dbProvider.GetDbProviderFactory();

        public DbConnection CreateConnection()
        {
            var conn = _dbProvider.CreateConnection();
            // The connection string is rebuilt from the current properties on every call, and the
            // connection is returned without being opened.
            conn.ConnectionString = BuildConnectionString();
            return conn;
        }
    }
}
