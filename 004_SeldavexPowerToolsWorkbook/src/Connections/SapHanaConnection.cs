/*
 * Presents a raw data-source connection as an SAP HANA connection. It has no DatabaseName of its
 * own: the IDatabaseConnection member is implemented explicitly and maps onto Schema, so callers
 * using that interface read and write RawSchema. Other properties pass straight through to base
 * Raw values. Tables and custom SQL queries come from helpers built over this instance.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Connections.Relations;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Connections
{
    /// <summary>
    /// This connection type corresponds to SAP Hana connection type in Seldavex
    /// </summary>
    [SeldavexConnectionType("saphana")]
    public sealed class SapHanaConnection : Connection,
        ISecureConnection,
        ICustomSqlConnection,
        ITableSpecificConnection,
        IDatabaseConnection
    {
        private readonly ICustomSqlConnection _customSql;
        private readonly ITableSpecificConnection _tables;

        internal SapHanaConnection(IRawDataSourceConnection xml) : base(xml)
        {
            _customSql = new CustomSqlConnectionHelper(this);
            // Uses table-name relations, as the OpenEdge and Sybase types do.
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

        public string Schema
        {
            get => RawSchema;
            set => RawSchema = value;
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

        /// <summary>
        /// Reachable only through the interface: assigning a database name here overwrites the
        /// schema, and reading it returns the schema.
        /// </summary>
        string IDatabaseConnection.DatabaseName
        {
            get => Schema;
            set => Schema = value;
        }
    }
}
