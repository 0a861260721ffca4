/*
 * Presents a MySQL connection as typed properties over the raw record. Server, database, user and
 * password each map to their own raw field, and the port is kept in the base RawPort value rather
 * than inside the server string. Table lists, custom SQL, SSL and Kerberos settings go to helpers
 * that each wrap Raw, so they all share the one record. No connection string or provider members
 * are defined here.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Connections;
using Seldavex.PowerTools.Workbook.Connections.Relations;

namespace Seldavex.PowerTools.Workbook.V2.Connections
{
    [SeldavexConnectionType("mysql")]
    public sealed class MySqlConnection : DataSourceConnection, ISecureConnection, IUserConnection,
        IPasswordProtectedConnection, ICustomSqlConnection, 
        ITableSpecificConnection, IServerConnection, IServerNameConnection, IDatabaseConnection, ISslConnection, 
        IKerberosConnection, IServiceConnection
    {
        #region Constructor
        private readonly ICustomSqlConnection _customSql;
        private readonly ITableSpecificConnection _tables;
        private readonly IKerberosConnection _kerberosConnection;
        private readonly ISslConnection _sslConnectionHelper;
        
        internal MySqlConnection(IDataSourceConnectionContext context)
            : base(context)
        {
            _customSql = new CustomSqlConnectionHelper(Raw);
            // Tables are plain table-name relations, not the schema-prefixed ones that
            // MicrosoftSqlServerConnection uses.
            _tables = new TableRelationHelper<TableNameConnectionRelation>(Raw);
            _sslConnectionHelper = new SslModeConnectionHelper(Raw);
            _kerberosConnection = new KerberosConnectionHelper(Raw);
        }
        #endregion

        // Server
        public string Server
        {
            get => GetRawString(c => c.Server);
            set => SetRawString(c => c.Server, value);
        }

        public int? Port
        {
            // The port passes straight through to the base RawPort value, so changing Server never
            // affects it. This differs from SQL Server, which packs the port into the server
            // field.
            get => RawPort;
            set => RawPort = value;
        }

        // Database
        public string DatabaseName
        {
            get => GetRawString(c => c.DbName);
            set => SetRawString(c => c.DbName, value);
        }

        public IEnumerable<string> GetTableNames() => _tables.GetTableNames();
        public IConnectionRelation[] GetTables() => _tables.GetTables();
        public IReadOnlyList<ICustomSqlQuery> GetCustomSqlQueries() => _customSql.GetCustomSqlQueries();

        //User
        public string Username
        {
            get => GetRawString(c => c.Username);
            set => SetRawString(c => c.Username, value);
        }

        //Password
        public string Password
        {
            get => GetRawString(c => c.Password);
            set => SetRawString(c => c.Password, value);
        }
        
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
            // RequiresSsl is read and written through the SSL helper, which stores it in the
            // shared raw record.
            get => _sslConnectionHelper.RequiresSsl;
            set => _sslConnectionHelper.RequiresSsl = value;
        }
    }
}
