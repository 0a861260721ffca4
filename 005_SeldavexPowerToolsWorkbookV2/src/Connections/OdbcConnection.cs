/*
 * Exposes a generic ODBC connection's server, port, database, schema, driver, DSN, extra
 * connection-string text and credentials, mostly as direct reads and writes of raw attributes. Two
 * helpers built over Raw in the constructor serve custom SQL queries and schema-qualified table
 * relations. Setting Schema first rewrites the schema prefix of existing table relations and then
 * stores the new value. The expected driver version is kept as a feature-flag attribute on each
 * entry of Raw.Connections, not on a single attribute.
 */
using System;
using System.Collections.Generic;
using System.Xml.Schema;
using Seldavex.PowerTools.Workbook.Connections;
using Seldavex.PowerTools.Workbook.Connections.Relations;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;

namespace Seldavex.PowerTools.Workbook.V2.Connections
{
    [SeldavexConnectionType("genericodbc")]
    public sealed class OdbcConnection : DataSourceConnection,
        ISecureConnection,
        ICustomSqlConnection,
        ITableSpecificConnection,
        IServerConnection,
        IDatabaseConnection,
        ISchemaConnection
    {
        private readonly ICustomSqlConnection _customSql;
        /// <summary>
        /// Relations are schema-prefix aware, which the Schema setter relies on to retarget table
        /// references.
        /// </summary>
        private readonly TableRelationHelper<SchemaPrefixConnectionRelation> _tables;

        internal OdbcConnection(IDataSourceConnectionContext context)
            : base(context)
        {
            _customSql = new CustomSqlConnectionHelper(Raw);
            _tables = new TableRelationHelper<SchemaPrefixConnectionRelation>(Raw);
        }

        public string Server
        {
            get => GetRawString(x => x.Server);
            set => SetRawString(x => x.Server, value);
        }

        public int? Port
        {
            get => RawPort;
            set => RawPort = value;
        }

        public string DatabaseName
        {
            get => GetRawString(x => x.DbName);
            set => SetRawString(x => x.DbName, value);
        }

        public string Schema
        {
            get => GetRawString(x => x.Schema);
            set
            {
                // Runs before the store so that Schema still returns the old value to be replaced;
                // swapping the two lines would pass the new value as both old and new. Matching
                // ignores case.
                _tables.ReplaceQualifier(RelationParts.SchemaPrefix, Schema, value, StringComparison.OrdinalIgnoreCase);
                SetRawString(x => x.Schema, value);
            }
        }

        public string Driver
        {
            get => GetRawString(x => x.Driver);
            set => SetRawString(x => x.Driver, value);
        }

        public string ExpectedDriverVersion
        {
            get
            {
                // Check all connections, since this won't be set on the base-connection.
                foreach (var conn in Raw.Connections)
                {
                    var flag = new XFeatureFlagTypedAttributeList<string>(conn, "expected-driver-version", XmlTypeCode.String);
                    // The first connection yielding a non-null value wins, in Raw.Connections
                    // order; null is returned when none does.
                    var value = flag.DefaultNonEmptyValue();
                    if (value is not null)
                    {
                        return value;
                    }
                }

                return null;
            }
            set
            {
                // If this guard throws, no connection has been written yet, so a refused change
                // leaves every entry as it was.
                AssertNotANamedConnection();
                foreach (var conn in Raw.Connections)
                {
                    // A fresh wrapper is built per connection, so each entry is written
                    // independently.
                    var flag = new XFeatureFlagTypedAttributeList<string>(conn, "expected-driver-version", XmlTypeCode.String);
                    // Set value on ALL connections, since it won't be set on the base connection.
                    flag.SetAllOrCreateSingle(value);
                }
            }
        }

        public string Dsn
        {
            get => GetRawString(x => x.OdbcDsn);
            set => SetRawString(x => x.OdbcDsn, value);
        }

        public string ConnectionStringExtras
        {
            get => GetRawString(x => x.OdbcConnectStringExtras);
            set => SetRawString(x => x.OdbcConnectStringExtras, value);
        }

        /// <summary>
        /// Table queries delegate to the relation helper, and custom SQL queries delegate to the
        /// custom SQL helper.
        /// </summary>
        public IEnumerable<string> GetTableNames() => _tables.GetTableNames();
        public IConnectionRelation[] GetTables() => _tables.GetTables();

        public IReadOnlyList<ICustomSqlQuery> GetCustomSqlQueries() => _customSql.GetCustomSqlQueries();

        public string Username
        {
            get => GetRawString(x => x.Username);
            set => SetRawString(x => x.Username, value);
        }

        public string Password
        {
            get => GetRawString(x => x.Password);
            set => SetRawString(x => x.Password, value);
        }
    }
}
