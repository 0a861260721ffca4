/*
 * Wraps a Progress OpenEdge connection record. Server, database name, schema, user name and
 * password map to raw string fields through GetRawString and SetRawString, and the port maps to
 * RawPort. Table names, table relations and custom SQL queries are passed on to two helpers that
 * the constructor builds over the same Raw record. Unlike the PostgreSQL connection, this class
 * has no SSL or Kerberos settings.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Connections;
using Seldavex.PowerTools.Workbook.Connections.Relations;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.V2.Connections
{
    /// <summary>
    ///     Helper class to work with a Progress OpenEdge data source.
    /// </summary>
    [SeldavexConnectionType("progressopenedge")]
    public sealed class ProgressOpenEdgeConnection : DataSourceConnection, ISecureConnection, ICustomSqlConnection, ITableSpecificConnection
    {
        private readonly ICustomSqlConnection _customSql;
        private readonly ITableSpecificConnection _tables;

        /// <inheritdoc />
        internal ProgressOpenEdgeConnection(IDataSourceConnectionContext context) : base(context)
        {
            // Both helpers take the same Raw record that the property accessors read and write.
            _customSql = new CustomSqlConnectionHelper(Raw);
            // Relations are typed as TableNameConnectionRelation, not the schema-prefix type that
            // the PostgreSQL connection uses.
            _tables = new TableRelationHelper<TableNameConnectionRelation>(Raw);
        }

        /// <inheritdoc />
        public string? Server
        {
            get => GetRawString(c => c.Server);
            set => SetRawString(c => c.Server, value);
        }

        /// <inheritdoc />
        public int? Port
        {
            get => RawPort;
            set => RawPort = value;
        }

        /// <inheritdoc />
        public string? DatabaseName
        {
            get => GetRawString(c => c.DbName);
            set => SetRawString(c => c.DbName, value);
        }

        /// <summary>
        ///     Gets or sets the schema.
        /// </summary>
        public string? Schema
        {
            // Schema has its own raw field, separate from DbName, so the two values are set
            // independently of each other.
            get => GetRawString(c => c.Schema);
            set => SetRawString(c => c.Schema, value);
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
            // Credentials are plain string fields on Raw, read and written like the other text
            // settings.
            get => GetRawString(c => c.Username);
            set => SetRawString(c => c.Username, value);
        }

        /// <inheritdoc />
        public string? Password
        {
            get => GetRawString(c => c.Password);
            set => SetRawString(c => c.Password, value);
        }
    }
}
