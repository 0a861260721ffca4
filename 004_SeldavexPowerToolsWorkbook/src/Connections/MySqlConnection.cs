/*
 * Exposes a MySQL data source whose server, port, database and credentials map straight onto raw
 * attributes. Table listing, custom SQL queries, Kerberos fields and SSL are forwarded to helper
 * objects created once in the constructor over this connection. Unlike SQL Server, the port has
 * its own raw attribute instead of sharing the server field.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Connections.Relations;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Connections
{
	[SeldavexConnectionType("mysql")]
	public sealed class MySqlConnection : Connection,
										  ISecureConnection, IUserConnection, IPasswordProtectedConnection,
										  ICustomSqlConnection, ITableSpecificConnection,
										  IServerConnection, IServerNameConnection, IDatabaseConnection,
										  ISslConnection,
										  IKerberosConnection, IServiceConnection
	{
		readonly ICustomSqlConnection _customSql;
		readonly ITableSpecificConnection _tables;
		readonly IKerberosConnection _kerberosConnection;
		readonly ISslConnection _sslConnectionHelper;

		internal MySqlConnection(IRawDataSourceConnection xml) : base(xml)
		{
			_customSql = new CustomSqlConnectionHelper(this);
			// Tables are treated as plain table names without a schema prefix.
			_tables = new TableRelationHelper<TableNameConnectionRelation>(this);
			// SSL uses the SSL-mode helper, the same kind SQL Server uses.
			_sslConnectionHelper = new SslModeConnectionHelper(this);
			_kerberosConnection = new KerberosConnectionHelper(this);
		}

		public string Server
		{
			get { return RawServer; }
			set { RawServer = value; }
		}

		public int? Port
		{
			get { return RawPort; }
			set { RawPort = value; }
		}

		public string DatabaseName
		{
			get { return RawDatabaseName; }
			set { RawDatabaseName = value; }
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
			get { return RawUsername; }
			set { RawUsername = value; }
		}

		public string Password
		{
			get { return RawPassword; }
			set { RawPassword = value; }
		}

		public string Service
		{
			// Service, Realm and Fqdn are all read and written through the Kerberos helper.
			get { return _kerberosConnection.Service; }
			set { _kerberosConnection.Service = value; }
		}

		public string Realm
		{
			get { return _kerberosConnection.Realm; }
			set { _kerberosConnection.Realm = value; }
		}

		public string Fqdn
		{
			get { return _kerberosConnection.Fqdn; }
			set { _kerberosConnection.Fqdn = value; }
		}

		public bool RequiresSsl
		{
			// The helper translates this flag, and this class holds no SSL state of its own.
			get { return _sslConnectionHelper.RequiresSsl; }
			set { _sslConnectionHelper.RequiresSsl = value; }
		}
	}
}
