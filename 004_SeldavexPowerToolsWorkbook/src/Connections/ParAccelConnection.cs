/*
 * Exposes a ParAccel data source with server, port, database, schema and credentials mapped
 * directly to raw attributes, and with table relations and custom SQL handled by helpers built
 * over this connection.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Connections.Relations;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Connections
{
	[SeldavexConnectionType("paraccel")]
	public sealed class ParAccelConnection : Connection,
											 ISecureConnection, IUserConnection, IPasswordProtectedConnection,
											 ICustomSqlConnection, ITableSpecificConnection,
											 IServerConnection, IServerNameConnection, IDatabaseConnection
	{
		readonly ICustomSqlConnection _customSql;
		readonly ITableSpecificConnection _tables;

		internal ParAccelConnection(IRawDataSourceConnection xml) : base(xml)
		{
			_customSql = new CustomSqlConnectionHelper(this);
			// Table relations are plain table names without a schema prefix.
			_tables = new TableRelationHelper<TableNameConnectionRelation>(this);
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

		public string Schema
		{
			get { return RawSchema; }
			// Only the raw schema changes here, and table relations keep their names, unlike the
			// ODBC and Oracle Schema setters.
			set { RawSchema = value; }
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
	}
}
