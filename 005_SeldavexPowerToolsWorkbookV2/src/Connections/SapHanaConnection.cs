/*
 * Wraps a SAP HANA connection record. Server, schema, user name and password map to raw string
 * fields through GetRawString and SetRawString, and the port maps to RawPort. Table lookups and
 * custom SQL queries go to two helpers built over the same Raw record. There is no public
 * DatabaseName property, and the IDatabaseConnection database name is routed to Schema.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Connections;
using Seldavex.PowerTools.Workbook.Connections.Relations;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.V2.Connections
{
    /// <summary>
    ///     Helper class to work with a SAP HANA data source.
    /// </summary>
    [SeldavexConnectionType("saphana")]
    public sealed class SapHanaConnection : DataSourceConnection, ISecureConnection, ICustomSqlConnection, ITableSpecificConnection, IDatabaseConnection
    {
        private readonly ICustomSqlConnection _customSql;
        private readonly ITableSpecificConnection _tables;

        /// <inheritdoc />
        internal SapHanaConnection(IDataSourceConnectionContext context) : base(context)
        {
            _customSql = new CustomSqlConnectionHelper(Raw);
            // Relations use TableNameConnectionRelation, as in the OpenEdge, Redshift and Sybase
            // ASE connections.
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

        /// <summary>
        ///     Gets or sets the schema.
        /// </summary>
        public string? Schema
        {
            // Schema is the only database-level name stored for this connection; DbName is never
            // touched.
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
            get => GetRawString(c => c.Username);
            set => SetRawString(c => c.Username, value);
        }

        /// <inheritdoc />
        public string? Password
        {
            get => GetRawString(c => c.Password);
            set => SetRawString(c => c.Password, value);
        }

        /// <summary>
        /// This is implemented explicitly, so the database name is reachable only through an
        /// IDatabaseConnection reference. It reads and writes Schema, so setting DatabaseName to
        /// "sales" passes "sales" to the Schema setter.
        /// </summary>
        string? IDatabaseConnection.DatabaseName
        {
            get => Schema;
            set => Schema = value;
        }
    }
}
