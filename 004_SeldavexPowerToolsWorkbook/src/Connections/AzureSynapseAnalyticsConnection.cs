using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Connections.Relations;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Connections
{
    /// <summary>
    /// Represents the Azure Synapse Analytics connection type.
    /// </summary>
    [SeldavexConnectionType("azure_sql_dw")]
    public sealed class AzureSynapseAnalyticsConnection : Connection, ISecureConnection, IUserConnection, IPasswordProtectedConnection, ICustomSqlConnection, ITableSpecificConnection,
    IDatabaseConnection, IServerConnection, IServerNameConnection, ISupportInitialSql, ISslConnection, IAzureADOAuth
    {
        // The connection property for the port is not a separate connection property, but is instead appended to the server property with this separator.
        private const string SERVER_PORT_SEPARATOR = ", ";
        /// <summary>
        /// Each helper is bound to this instance and shares its underlying XML.
        /// </summary>
        private readonly ICustomSqlConnection _customSql;
        private readonly ITableSpecificConnection _tables;
        private readonly ISslConnection _sslConnection;
        private readonly IAzureADOAuth _azureADOAuth;

        /// <summary>
        /// Use when creating a connection.
        /// </summary>
        /// <param name="xml">The raw XML.</param>
        internal AzureSynapseAnalyticsConnection(IRawDataSourceConnection xml)
        : base(xml)
        {
            _customSql = new CustomSqlConnectionHelper(this);
            // Tables are matched with a schema prefix, so names are read in schema-qualified form.
            _tables = new TableRelationHelper<SchemaPrefixConnectionRelation>(this);
            _sslConnection = new SslModeConnectionHelper(this);
            // OAuth client and instance URL are delegated so all Azure AD OAuth connections store
            // them the same way.
            _azureADOAuth = new AzureAuthenticationModeHelper(this);
        }

        /// <summary>
        /// Gets or sets the authentication.
        /// </summary>
        /// <value>The ADO authentication use.</value>
        public AzureAuthenticationMode Authentication
        {
            get
            {
                return GetRawEnum<AzureAuthenticationMode>(c => c.Authentication).GetValueOrDefault();
            }
            set
            {
                // The default mode is stored by removing the attribute, so a file left at default
                // keeps no explicit authentication value.
                if (value == default)
                {
                    SetRawEnum(c => c.Authentication, default(AzureAuthenticationMode?));
                }
                else
                {
                    SetRawEnum<AzureAuthenticationMode>(c => c.Authentication, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the initial sql to run.
        /// </summary>
        /// <value>The initial sql.</value>
        public string? InitialSql
        {
            get { return this.RawOneTimeSql; }
            set { this.RawOneTimeSql = value; }
        }

        /// <summary>
        /// Gets or sets the server.
        /// </summary>
        /// <value>The server.</value>
        public string Server
        {
            // Server and port share one field, e.g. "host, 1433"; the server is the part before
            // the separator.
            get { return GetServerFromServerField(SERVER_PORT_SEPARATOR); }
            set { SetServerInServerField(value, SERVER_PORT_SEPARATOR); }
        }

        /// <summary>
        /// Gets or sets the port.
        /// </summary>
        /// <value>The port.</value>
        public int? Port
        {
            get { return GetPortFromServerField(SERVER_PORT_SEPARATOR); }
            // Setting the port rewrites the combined server field, keeping the server part; the
            // separator must match the one used for reading.
            set { SetPortInServerField(value, SERVER_PORT_SEPARATOR); }
        }

        /// <summary>
        /// retrieve all tables associated with this connection
        /// </summary>
        /// <returns></returns>
        public IEnumerable<string> GetTableNames()
        {
            return _tables.GetTableNames();
        }

        /// <summary>
        /// retrieve logical tables and relations
        /// </summary>
        /// <returns></returns>
        public IConnectionRelation[] GetTables()
        {
            return _tables.GetTables();
        }

        /// <summary>
        /// Gets the custom sql queries associated with this connection
        /// </summary>
        /// <returns></returns>
        public IReadOnlyList<ICustomSqlQuery> GetCustomSqlQueries()
        {
            return _customSql.GetCustomSqlQueries();
        }

        /// <summary>
        /// Gets or sets the name of the database.
        /// </summary>
        /// <value>The name of the database.</value>
        public string DatabaseName
        {
            get { return this.RawDatabaseName; }
            set { this.RawDatabaseName = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this connection requires ssl.
        /// </summary>
        /// <value><c>true</c> if requires SSL; otherwise, <c>false</c>.</value>
        public bool RequiresSsl
        {
            get
            {
                return _sslConnection.RequiresSsl;
            }
            set
            {
                // SSL state is held by the helper, which decides how it is recorded in the XML.
                _sslConnection.RequiresSsl = value;
            }
        }

        /// <summary>
        /// Gets or sets the username.
        /// </summary>
        /// <value>The username.</value>
        public string Username
        {
            get
            {
                return RawUsername;
            }
            set
            {
                RawUsername = value;
            }
        }

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        /// <value>The password.</value>
        public string Password
        {
            get
            {
                return RawPassword;
            }
            set
            {
                RawPassword = value;
            }
        }

        /// <summary>
        /// Gets or sets the oauth client.
        /// </summary>
        /// <value>The oauth client.</value>
        public string? OAuthClient
        {
            get
            {
                return _azureADOAuth.OAuthClient;
            }
            set
            {
                _azureADOAuth.OAuthClient = value;
            }
        }

        /// <summary>
        /// Gets or sets the instance URL.
        /// </summary>
        /// <value>URL.</value>
        public string? InstanceURL
        {
            get
            {
                return _azureADOAuth.InstanceURL;
            }
            set
            {
                _azureADOAuth.InstanceURL = value;
            }
        }
    }
}
