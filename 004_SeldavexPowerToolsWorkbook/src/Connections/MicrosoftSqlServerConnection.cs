/*
 * Exposes a SQL Server data source. Database, initial SQL and credentials are kept on raw
 * attributes. Tables, custom SQL, Kerberos settings and SSL are delegated to helper objects that
 * each wrap this same connection. Server and Port have no storage of their own: both go through
 * base helpers that read and write the server field using one separator, so changing either
 * touches the same stored value.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Connections.Relations;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Connections
{
	[SeldavexConnectionType("sqlserver")]
	public sealed class MicrosoftSqlServerConnection : Connection,
													   ISecureConnection, IUserConnection, IPasswordProtectedConnection,
													   ICustomSqlConnection,
													   ITableSpecificConnection,
													   IServerConnection,
													   IServerNameConnection,
													   IDatabaseConnection,
													   IKerberosConnection,
													   IServiceConnection,
													   ISslConnection,
													   ISupportInitialSql
	{
		/// <summary>
		/// Shared by the Server and Port accessors, so both parse and build the server field with
		/// the same separator.
		/// </summary>
		const string SERVER_PORT_SEPARATOR = ", ";
		readonly ICustomSqlConnection _customSql;
		readonly ITableSpecificConnection _tables;
		readonly IKerberosConnection _kerberosConnection;
		readonly ISslConnection _sslConnection;

		internal MicrosoftSqlServerConnection(IRawDataSourceConnection xml) : base(xml)
		{
			_customSql = new CustomSqlConnectionHelper(this);
			// Table relations are treated as schema-prefixed names here, while MySQL uses plain
			// table names.
			_tables = new TableRelationHelper<SchemaPrefixConnectionRelation>(this);
			_kerberosConnection = new KerberosConnectionHelper(this);
			// SSL is handled through the SSL-mode helper, whereas PostgreSQL uses the use-SSL
			// helper.
			_sslConnection = new SslModeConnectionHelper(this);
		}

		public MicrosoftSqlServerAuthMode Authentication
		{
			// A missing attribute reads as UsernamePassword, and setting that mode clears the
			// attribute instead of writing it.
			get { return GetRawEnum<MicrosoftSqlServerAuthMode>(c => c.Authentication) ?? MicrosoftSqlServerAuthMode.UsernamePassword; }
			set
			{
				if (value == MicrosoftSqlServerAuthMode.UsernamePassword)
					SetRawEnum<MicrosoftSqlServerAuthMode>(c => c.Authentication, null);
				else
					SetRawEnum<MicrosoftSqlServerAuthMode>(c => c.Authentication, value);
			}
		}

		public string InitialSql
		{
			// Initial SQL is stored in the raw one-time SQL attribute.
			get { return RawOneTimeSql; }
			set { RawOneTimeSql = value; }
		}

		public string Server
		{
			get { return GetServerFromServerField(SERVER_PORT_SEPARATOR); }
			set { SetServerInServerField(value, SERVER_PORT_SEPARATOR); }
		}

		public int? Port
		{
			get { return GetPortFromServerField(SERVER_PORT_SEPARATOR); }
			set { SetPortInServerField(value, SERVER_PORT_SEPARATOR); }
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
