/*
 * Exposes an Oracle data source with server, port, service, schema, initial SQL and credentials on
 * raw attributes, and with table relations and custom SQL handled through helpers. There is no
 * separate database value: the explicit IDatabaseConnection.DatabaseName maps to Schema. Code that
 * sets a database name through that interface therefore changes the schema and rewrites table
 * qualifiers.
 */
using System;
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Connections.Relations;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Connections
{
	[SeldavexConnectionType("oracle")]
	public sealed class OracleConnection : Connection,
										   ISecureConnection, IUserConnection, IPasswordProtectedConnection,
										   ICustomSqlConnection, ITableSpecificConnection,
										   IServerConnection, IServerNameConnection, IServiceConnection, ISupportInitialSql,
										   ISchemaAsDatabaseConnection, IDatabaseConnection, ISchemaConnection
	{
		readonly ICustomSqlConnection _customSql;
		readonly TableRelationHelper<SchemaPrefixConnectionRelation> _tables;

		internal OracleConnection(IRawDataSourceConnection xml) : base(xml)
		{
			_customSql = new CustomSqlConnectionHelper(this);
			_tables = new TableRelationHelper<SchemaPrefixConnectionRelation>(this);
		}

		public string InitialSql
		{
			get { return RawOneTimeSql; }
			set { RawOneTimeSql = value; }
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

		public string Service
		{
			// Service here is a plain raw attribute, not a Kerberos setting.
			get { return RawService; }
			set { RawService = value; }
		}

		public string Schema
		{
			get { return RawSchema; }
			set
			{
				// Runs first so the old Schema value can still be found and swapped out in the
				// table relations, ignoring case.
				_tables.ReplaceQualifier(RelationParts.SchemaPrefix, Schema, value, StringComparison.OrdinalIgnoreCase);
				RawSchema = value;
			}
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

		string IDatabaseConnection.DatabaseName
		{
			// Reachable only through the interface, and both reads and writes go through Schema,
			// including its qualifier rewrite.
			get { return Schema; }
			set { Schema = value; }
		}
	}
}
