/*
 * Presents a raw data-source connection as a SAP Sybase IQ connection. Server, port, database
 * name, schema, credentials and initial SQL pass straight through to the base Raw properties with
 * no validation, and InitialSql is stored as RawOneTimeSql. Tables and custom SQL queries are
 * delegated to helpers built over this instance, with tables using the table-name relation type.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Connections.Relations;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Connections
{
    /// <summary>
    /// This connection type corresponds to a SAP Sybase (IQ) connection type in Seldavex
    /// </summary>
    [SeldavexConnectionType("sybaseiq")]
    public sealed class SapSybaseIQConnection : Connection,
        ISecureConnection,
        ICustomSqlConnection,
        ITableSpecificConnection,
        IDatabaseConnection,
        ISupportInitialSql
    {
        private readonly ICustomSqlConnection _customSql;
        private readonly ITableSpecificConnection _tables;

        internal SapSybaseIQConnection(IRawDataSourceConnection xml) : base(xml)
        {
            _customSql = new CustomSqlConnectionHelper(this);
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
        /// Schema is stored independently of DatabaseName; unlike Snowflake, changing it does not
        /// touch qualifiers on existing table relations.
        /// </summary>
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
        /// Kept in RawOneTimeSql, the same slot the ASE and Snowflake types use for initial SQL.
        /// </summary>
        public string InitialSql
        {
            get => RawOneTimeSql;

            set => RawOneTimeSql = value;
        }
    }
}
