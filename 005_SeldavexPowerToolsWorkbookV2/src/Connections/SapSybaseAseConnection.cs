/*
 * Wraps a SAP Sybase ASE connection record. Server, database name, initial SQL, user name and
 * password map to raw string fields through GetRawString and SetRawString, and the port maps to
 * RawPort. Table names, table relations and custom SQL queries are passed on to two helpers that
 * the constructor builds over the same Raw record. Of the connections here, only this one supports
 * initial SQL.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Connections;
using Seldavex.PowerTools.Workbook.Connections.Relations;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.V2.Connections
{
    /// <summary>
    ///     Helper class to work with a SAP Adaptive Server Enterprise data source.
    /// </summary>
    [SeldavexConnectionType("sybasease")]
    public sealed class SapSybaseAseConnection : DataSourceConnection, ISecureConnection, ICustomSqlConnection, ITableSpecificConnection, ISupportInitialSql
    {
        private readonly ICustomSqlConnection _customSql;
        private readonly ITableSpecificConnection _tables;

        /// <inheritdoc />
        internal SapSybaseAseConnection(IDataSourceConnectionContext context) : base(context)
        {
            _customSql = new CustomSqlConnectionHelper(Raw);
            // Both helpers receive the same Raw reference that the property accessors use.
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

        /// <inheritdoc />
        public string? InitialSql
        {
            // InitialSql is stored in the raw OneTimeSql field, so the property name and the
            // stored field name differ, and the OneTimeSql name is the one to follow when tracing
            // where the value is kept.
            get => GetRawString(c => c.OneTimeSql);
            set => SetRawString(c => c.OneTimeSql, value);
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
    }
}
