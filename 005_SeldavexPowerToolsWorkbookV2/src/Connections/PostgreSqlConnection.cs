/*
 * Exposes a PostgreSQL connection's settings as typed properties over the raw record held by the
 * base class. Server, database name, user name and password are read and written through
 * GetRawString and SetRawString, each given a selector that names the raw field, while the port
 * goes through RawPort. Table lookups, custom SQL queries, the Kerberos settings and the SSL flag
 * are passed on to helper objects. The constructor builds every one of these helpers over the same
 * Raw record.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Connections;
using Seldavex.PowerTools.Workbook.Connections.Relations;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.V2.Connections
{
    /// <summary>
    ///     Helper class to work with a PostgreSQL data source.
    /// </summary>
    [SeldavexConnectionType("postgres")]
    public sealed class PostgreSqlConnection : DataSourceConnection, ISecureConnection, ICustomSqlConnection, ITableSpecificConnection, ISslConnection, IKerberosConnection
    {
        private readonly ICustomSqlConnection _customSql;
        private readonly ITableSpecificConnection _tables;
        private readonly IKerberosConnection _kerberosConnection;
        private readonly ISslConnection _sslConnection;

        /// <inheritdoc />
        internal PostgreSqlConnection(IDataSourceConnectionContext context) : base(context)
        {
            // The base constructor runs first, so Raw is available here, and each helper is given
            // that same Raw reference.
            _customSql = new CustomSqlConnectionHelper(Raw);
            // Relations are typed as SchemaPrefixConnectionRelation here, whereas the OpenEdge,
            // Redshift, SAP HANA and Sybase ASE connections use TableNameConnectionRelation.
            _tables = new TableRelationHelper<SchemaPrefixConnectionRelation>(Raw);
            _kerberosConnection = new KerberosConnectionHelper(Raw);
            _sslConnection = new UseSslConnectionHelper(Raw);
        }

        /// <inheritdoc />
        public string? Server
        {
            get => GetRawString(x => x.Server);
            set => SetRawString(x => x.Server, value);
        }

        /// <inheritdoc />
        public int? Port
        {
            // Port does not use the string accessors; it reads and writes the base class's
            // RawPort.
            get => RawPort;
            set => RawPort = value;
        }

        /// <inheritdoc />
        public string? DatabaseName
        {
            get => GetRawString(x => x.DbName);
            set => SetRawString(x => x.DbName, value);
        }

        /// <inheritdoc />
        public IEnumerable<string> GetTableNames() => _tables.GetTableNames();

        /// <inheritdoc />
        public IConnectionRelation[] GetTables() => _tables.GetTables();

        /// <inheritdoc />
        public IReadOnlyList<ICustomSqlQuery> GetCustomSqlQueries() => _customSql.GetCustomSqlQueries();

        /// <inheritdoc />
        public string? Username
        {
            get => GetRawString(x => x.Username);
            set => SetRawString(x => x.Username, value);
        }

        /// <inheritdoc />
        public string? Password
        {
            get => GetRawString(x => x.Password);
            set => SetRawString(x => x.Password, value);
        }

        /// <inheritdoc />
        public string? Service
        {
            // Service is reached by casting the Kerberos helper to IServiceConnection, and the
            // cast is checked at run time, so the helper must implement that interface or this
            // access throws InvalidCastException.
            get => ((IServiceConnection)_kerberosConnection).Service;
            set => ((IServiceConnection)_kerberosConnection).Service = value;
        }

        /// <inheritdoc />
        public string? Realm
        {
            get => _kerberosConnection.Realm;
            set => _kerberosConnection.Realm = value;
        }

        /// <inheritdoc />
        public string? Fqdn
        {
            get => _kerberosConnection.Fqdn;
            set => _kerberosConnection.Fqdn = value;
        }

        /// <inheritdoc />
        public bool RequiresSsl
        {
            // The SSL flag is held by UseSslConnectionHelper; Redshift backs the same property
            // with SslModeConnectionHelper instead.
            get => _sslConnection.RequiresSsl;
            set => _sslConnection.RequiresSsl = value;
        }
    }
}
