/*
 * Exposes a generic ODBC data source. Connection details, driver, DSN and extra connection-string
 * text map onto raw attributes, while table relations and custom SQL go through helpers. Changing
 * Schema also rewrites the schema prefix on existing table relations. The expected driver version
 * lives in a feature-flag attribute on each underlying raw connection.
 */
using System;
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Connections.Relations;
using Seldavex.PowerTools.Workbook.Physical;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;

namespace Seldavex.PowerTools.Workbook.Connections
{
	[SeldavexConnectionType("genericodbc")]
	public sealed class OdbcConnection : Connection,
										 ISecureConnection, IUserConnection, IPasswordProtectedConnection,
										 ICustomSqlConnection, ITableSpecificConnection,
										 IServerConnection, IServerNameConnection, IDatabaseConnection,
										 ISchemaConnection
	{
		readonly ICustomSqlConnection _customSql;
		/// <summary>
		/// Kept as the concrete helper type because the Schema setter needs its ReplaceQualifier
		/// method.
		/// </summary>
		readonly TableRelationHelper<SchemaPrefixConnectionRelation> _tables;

		internal OdbcConnection(IRawDataSourceConnection xml) : base(xml)
		{
			_customSql = new CustomSqlConnectionHelper(this);
			_tables = new TableRelationHelper<SchemaPrefixConnectionRelation>(this);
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
			set
			{
				// This must run before RawSchema is updated: Schema still returns the old value
				// here, and that is the qualifier being replaced, matched case-insensitively.
				_tables.ReplaceQualifier(RelationParts.SchemaPrefix, Schema, value, StringComparison.OrdinalIgnoreCase);
				RawSchema = value;
			}
		}

		public string Driver
		{
			get { return GetRawString(c => c.Driver); }
			set { SetRawString(c => c.Driver, value); }
		}

		public string ExpectedDriverVersion
		{
			get
			{
				// Returns the first non-empty value found across the raw connections, or null if
				// none of them has one.
				foreach (var conn in Raw.Connections)
				{
					var version = new XFeatureFlagTypedAttributeList<string>(conn, "expected-driver-version", System.Xml.Schema.XmlTypeCode.String);
					var value = version.DefaultNonEmptyValue();
					if (value != null)
						return value;
				}
				return null;
			}
			set
			{
				// Named connections are refused before anything is written.
				AssertNotANamedConnection();
				foreach (var conn in Raw.Connections)
				{
					var version = new XFeatureFlagTypedAttributeList<string>(conn, "expected-driver-version", System.Xml.Schema.XmlTypeCode.String);
					// The value is applied to each raw connection, so the getter finds it
					// whichever connection it reads first.
					version.SetAllOrCreateSingle(value);
				}
			}
		}

		public string Dsn
		{
			get { return GetRawString(c => c.OdbcDsn); }
			set { SetRawString(c => c.OdbcDsn, value); }
		}

		public string ConnectionStringExtras
		{
			get { return GetRawString(c => c.OdbcConnectStringExtras); }
			set { SetRawString(c => c.OdbcConnectStringExtras, value); }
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
