/*
 * Exposes a PostgreSQL data source whose server, port, database and credentials map directly onto
 * raw attributes. Tables, custom SQL, Kerberos settings and SSL are forwarded to helpers created
 * once in the constructor. The class keeps no state beyond those helper references, so each
 * property reads or writes through the base class or a helper.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Connections.Relations;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Connections
{
	[SeldavexConnectionType("postgres")]
	public sealed class PostgreSqlConnection : Connection,
											   ISecureConnection, IUserConnection, IPasswordProtectedConnection,
											   ICustomSqlConnection, ITableSpecificConnection,
											   IServerConnection, IServerNameConnection, IDatabaseConnection,
											   ISslConnection,
											   IKerberosConnection, IServiceConnection
	{
		readonly ICustomSqlConnection _customSql;
		readonly ITableSpecificConnection _tables;
		readonly IKerberosConnection _kerberosConnection;
		readonly ISslConnection _sslConnection;

		internal PostgreSqlConnection(IRawDataSourceConnection xml) : base(xml)
		{
			_customSql = new CustomSqlConnectionHelper(this);
			// Table relations carry a schema prefix.
			_tables = new TableRelationHelper<SchemaPrefixConnectionRelation>(this);
			_kerberosConnection = new KerberosConnectionHelper(this);
			// SSL goes through the use-SSL helper rather than the SSL-mode helper used by MySQL
			// and SQL Server, so RequiresSsl is translated by a different helper here.
			_sslConnection = new UseSslConnectionHelper(this);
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
			// Service, Realm and Fqdn all pass through the Kerberos helper.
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
			get { return _sslConnection.RequiresSsl; }
			set { _sslConnection.RequiresSsl = value; }
		}
	}
}
