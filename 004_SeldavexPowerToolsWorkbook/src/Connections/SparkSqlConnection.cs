/*
 * Presents a raw data-source connection as a Spark SQL connection. Server, port, credentials and
 * initial SQL pass straight through to base Raw values. Kerberos service, realm and FQDN go to
 * KerberosConnectionHelper, and RequiresSsl goes to SslModeConnectionHelper. The authentication
 * type and connection type are parsed from raw values, with defaults when absent. Transport and
 * HttpPath live only in fields of this object.
 */
using Seldavex.PowerTools.Globalization;
using Seldavex.PowerTools.Workbook.Connections.Relations;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Connections
{
    /// <summary>
    /// This connection type corresponds to a Spark SQL connection
    /// </summary>
    [SeldavexConnectionType("spark")]
    public sealed class SparkSqlConnection : Connection,
        ISecureConnection,
        ISupportInitialSql,
        IKerberosConnection,
        IServiceConnection,
        ISslConnection
    {
        private readonly TableRelationHelper<SchemaPrefixConnectionRelation> _tables;
        private readonly IKerberosConnection _kerberosConnection;
        private readonly ISslConnection _sslConnection;
        /// <summary>
        /// These two fields are not backed by raw connection data: a new instance starts with null
        /// and the default enum value, and nothing set here reaches the raw connection.
        /// </summary>
        private string _httpPath;
        private SparkSQLTransport _transport;


        internal SparkSqlConnection(IRawDataSourceConnection xml) : base(xml)
        {
            _tables = new TableRelationHelper<SchemaPrefixConnectionRelation>(this);
            _kerberosConnection = new KerberosConnectionHelper(this);
            _sslConnection = new SslModeConnectionHelper(this);
        }

        public SparkSQLAuthenticationType SparkSQLAuthenticationType
        {
            get
            {
                // Returns the first common connection whose authentication value parses as the
                // enum; later connections are not consulted, and None comes back when none parse.
                foreach (var c in RawCommonConnections)
                {
                    var parsedValue = c.AuthenticationType.DefaultParsableValue<SparkSQLAuthenticationType>();
                    if (parsedValue != null)
                    {
                        return parsedValue.Value;
                    }
                }

                return SparkSQLAuthenticationType.None;
            }
            set
            {
                var val = value.GetSeldavexValue();
                // An enum member without a Seldavex value clears the attribute on every common
                // connection instead of writing one.
                if (val == null)
                {
                    foreach (var c in RawCommonConnections)
                    {
                        c.AuthenticationType = null;
                    }
                }
                else
                {
                    // The Seldavex value is a numeric string, parsed with the XML culture so it
                    // reads the same under any machine locale, and stored as an int.
                    SetRawValue(c => c.AuthenticationType, int.Parse(val, TableauCulture.XmlCulture));
                }
            }
        }

        public SparkSQLType ConnectionType
        {
            // A missing raw value, seen as null, reads as SparkThriftServer.
            get => GetRawEnum<SparkSQLType>(c => c.ConnectionType) ?? SparkSQLType.SparkThriftServer;
            set => SetRawEnum<SparkSQLType>(c => c.ConnectionType, value);
        }

        public SparkSQLTransport Transport
        {
            get => _transport;
            set => _transport = value;
        }

        public string HttpPath
        {
            get => _httpPath;
            set => _httpPath = value;
        }

        public string Server
        {
            get => RawServer;
            set => RawServer = value;
        }

        public int? Port
        {
            get => RawPort;
            set => RawPort = value;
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

        public string InitialSql
        {
            get => RawOneTimeSql;
            set => RawOneTimeSql = value;
        }

        /// <summary>
        /// This one public Service satisfies both IKerberosConnection and IServiceConnection, so
        /// both interfaces see the Kerberos service value.
        /// </summary>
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

        public bool RequiresSsl
        {
            get => _sslConnection.RequiresSsl;
            set => _sslConnection.RequiresSsl = value;
        }
    }
}
