/*
 * Presents a raw data-source connection as a SAP Sybase ASE connection, with server, port,
 * database, initial SQL and credentials passed straight through to base Raw values. InitialSql is
 * the ISupportInitialSql member and is kept in RawOneTimeSql. Tables and custom SQL queries come
 * from helpers built over this instance. Unlike the IQ type, it exposes no Schema property.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Connections.Relations;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Connections
{
    /// <summary>
    /// This connection type corresponds to a SAP Sybase (ASE) connection type in Seldavex
    /// </summary>
    [SeldavexConnectionType("sybasease")]
    public sealed class SapSybaseAseConnection : Connection,
        ISecureConnection,
        ICustomSqlConnection,
        ITableSpecificConnection,
        ISupportInitialSql,
        IDatabaseConnection
    {
        private readonly ICustomSqlConnection _customSql;
        private readonly ITableSpecificConnection _tables;

        internal SapSybaseAseConnection(IRawDataSourceConnection xml) : base(xml)
        {
            _customSql = new CustomSqlConnectionHelper(this);
            // Uses the table-name relation type, the same as the Sybase IQ class.
            _tables = new TableRelationHelper<TableNameConnectionRelation>(this);
        }

        public string Server
        {
            get => RawServer;
            set => RawServer = value;
        }

        public int? Port
        {
            get => RawPort;
            set => RawPort = value;
        }

        public string DatabaseName
        {
            get => RawDatabaseName;

            set => RawDatabaseName = value;
        }

        /// <summary>
        /// Stored under RawOneTimeSql; the name differs but the value is the same, with no trimming
        /// or validation.
        /// </summary>
        public string InitialSql
        {
            get => RawOneTimeSql;

            set => RawOneTimeSql = value;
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
            get => RawUsername;
            set => RawUsername = value;
        }

        public string Password
        {
            get => RawPassword;
            set => RawPassword = value;
        }
    }
}
