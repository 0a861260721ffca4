/*
 * Provides the shared typed view for Hadoop Hive connection kinds; HortonworksHadoopHiveConnection
 * and MapRHadoopHiveConnection add little beyond their type attribute. Plain settings go through
 * the base's raw string, port and enum accessors. Custom SQL, table listing, Kerberos settings and
 * the SSL flag are delegated to four helpers created over the same Raw record in the constructor.
 * The authentication type is the one property that walks the RawCommon items itself: reading picks
 * the first value that parses, and writing either clears the value on all items or stores one
 * integer code.
 */
namespace Seldavex.PowerTools.Workbook.V2.Connections
{
    using System.Collections.Generic;
    using Seldavex.PowerTools.Globalization;
    using Seldavex.PowerTools.Workbook.Connections;
    using Seldavex.PowerTools.Workbook.Connections.Relations;
    using Seldavex.PowerTools.Workbook.Physical;

    /// <summary>
    /// Defines the <see cref="HadoopConnectionBase" />.
    /// </summary>
    public abstract class HadoopConnectionBase : DataSourceConnection, ISecureConnection, IUserConnection, IPasswordProtectedConnection, ICustomSqlConnection, ITableSpecificConnection, ISupportInitialSql, IServerConnection, IServerNameConnection, IKerberosConnection, IServiceConnection, ISslConnection
    {
        /// <summary>
        /// Defines the _customSql.
        /// </summary>
        private readonly ICustomSqlConnection _customSql;

        /// <summary>
        /// Defines the _tables.
        /// </summary>
        private readonly ITableSpecificConnection _tables;

        /// <summary>
        /// Defines the _kerberosConnection.
        /// </summary>
        private readonly IKerberosConnection _kerberosConnection;

        /// <summary>
        /// Defines the _sslConnection.
        /// </summary>
        private readonly ISslConnection _sslConnection;

        /// <summary>
        /// Initializes a new instance of the <see cref="HadoopConnectionBase"/> class.
        /// </summary>
        /// <param name="context">The <see cref="IDataSourceConnectionContext"/>.</param>
        internal HadoopConnectionBase(IDataSourceConnectionContext context) : base(context)
        {
            // The four helpers are created once and all wrap Raw, so a change made through one of
            // them, such as the Kerberos realm, lands in the same record the other properties
            // read.
            _customSql = new CustomSqlConnectionHelper(Raw);
            _tables = new TableRelationHelper<TableNameConnectionRelation>(Raw);
            _kerberosConnection = new KerberosConnectionHelper(Raw);
            _sslConnection = new UseSslConnectionHelper(Raw);
        }

        /// <summary>
        /// Gets or sets the HadoopAuthenticationType.
        /// </summary>
        public HadoopAuthenticationType HadoopAuthenticationType
        {
            get
            {
                // Items are scanned in RawCommon order, and the first whose AuthenticationType
                // parses into the enum wins; missing or unparsable entries are passed over rather
                // than raising an error.
                foreach (var connectionItem in RawCommon)
                {
                    var authenticationType = connectionItem.AuthenticationType.DefaultParsableValue<HadoopAuthenticationType>();

                    if (authenticationType.HasValue)
                    {
                        return authenticationType.Value;
                    }
                }

                // Reached when RawCommon is empty or no item holds a parsable value, so callers
                // get Invalid instead of null.
                return HadoopAuthenticationType.Invalid;
            }
            set
            {
                var tableauValue = value.GetSeldavexValue();

                // A null stored form is treated as having no value, which clears the field instead
                // of writing one.
                if (tableauValue == null)
                {
                    // Clearing touches every item, so no leftover code remains for the getter to
                    // find first.
                    foreach (var connectionItem in RawCommon)
                    {
                        connectionItem.AuthenticationType = null;
                    }
                }
                else
                {
                    // The text is parsed with the fixed XML culture, so the result does not depend
                    // on the machine's locale; for example "2" is stored as the integer 2.
                    // Non-numeric text makes int.Parse throw a FormatException before anything is
                    // written.
                    SetRawValue(
                        c => c.AuthenticationType,
                        int.Parse(tableauValue, TableauCulture.XmlCulture));
                }
            }
        }

        /// <inheritdoc/>
        public IEnumerable<string> GetTableNames() => _tables.GetTableNames();

        /// <inheritdoc/>
        public IConnectionRelation[] GetTables() => _tables.GetTables();

        /// <inheritdoc/>
        public IReadOnlyList<ICustomSqlQuery> GetCustomSqlQueries() => _customSql.GetCustomSqlQueries();

        /// <inheritdoc/>
        public int? Port
        {
            get => RawPort;
            set => RawPort = value;
        }

        /// <inheritdoc/>
        public string Server
        {
            get => GetRawString(c => c.Server);
            set => SetRawString(c => c.Server, value);
        }

        /// <inheritdoc />
        public string InitialSql
        {
            get => GetRawString(c => c.OneTimeSql);
            set => SetRawString(c => c.OneTimeSql, value);
        }

        /// <inheritdoc />
        public string Password
        {
            get => GetRawString(c => c.Password);
            set => SetRawString(c => c.Password, value);
        }

        /// <inheritdoc />
        public string Username
        {
            get => GetRawString(c => c.Username);
            set => SetRawString(c => c.Username, value);
        }

        /// <inheritdoc />
        public string Service
        {
            // Service is not a member of IKerberosConnection, so the helper is cast to
            // IServiceConnection. This relies on KerberosConnectionHelper also implementing that
            // interface; otherwise the cast throws InvalidCastException.
            get => ((IServiceConnection)_kerberosConnection).Service;
            set => ((IServiceConnection)_kerberosConnection).Service = value;
        }

        /// <inheritdoc />
        public string Realm
        {
            get => _kerberosConnection.Realm;
            set => _kerberosConnection.Realm = value;
        }

        /// <inheritdoc />
        public string Fqdn
        {
            get => _kerberosConnection.Fqdn;
            set => _kerberosConnection.Fqdn = value;
        }

        /// <inheritdoc />
        public bool RequiresSsl
        {
            // SSL here uses UseSslConnectionHelper rather than the SslModeConnectionHelper used by
            // GoogleCloudSqlConnection.
            get => _sslConnection.RequiresSsl;
            set => _sslConnection.RequiresSsl = value;
        }

        /// <inheritdoc />
        public HadoopType ConnectionType
        {
            // When no connection type is stored, reads report HiveServer; the setter still writes
            // whatever value it is given.
            get => GetRawEnum<HadoopType>(x => x.ConnectionType) ?? HadoopType.HiveServer;
            set => SetRawEnum<HadoopType>(x => x.ConnectionType, value);
        }
    }
}
