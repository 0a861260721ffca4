/*
 * Presents a raw data-source connection as a Snowflake connection and keeps dependent values in
 * step when one of them changes. Setting Server first rewrites the server inside the instance URL,
 * and setting Schema first rewrites matching schema prefixes on existing table relations; both use
 * the old value, read before assignment. Role and the explicit IServiceConnection.Service share
 * one pair of raw values, so setting either one writes both. Warehouse and Role are read and
 * written as lambda-selected raw strings, and the remaining properties pass straight through.
 */
using System;
using System.Collections.Generic;

using Seldavex.PowerTools.Workbook.Connections.Relations;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Connections
{
    /// <summary>
    /// This connection type corresponds to Snowflake Amazon Connection
    /// </summary>
    [SeldavexConnectionType("snowflake")]
    public sealed class SnowflakeConnection : Connection,
        ISecureConnection,
        ICustomSqlConnection,
        ITableSpecificConnection,
        ISchemaConnection,
        IServiceConnection,
        ISupportInitialSql,
        IDatabaseConnection, 
        IDerivedInstanceUrl,
        IOAuthConnection
    {
        private readonly ICustomSqlConnection _customSql;
        private readonly TableRelationHelper<SchemaPrefixConnectionRelation> _tables; // regular interface causes ambiguity with IServiceConnection (and maybe other issues)

        internal SnowflakeConnection(IRawDataSourceConnection xml) : base(xml)
        {
            _customSql = new CustomSqlConnectionHelper(this);
            _tables = new TableRelationHelper<SchemaPrefixConnectionRelation>(this);
        }

        public string Warehouse
        {
            get => GetRawString(c => c.Warehouse);
            set => SetRawString(c => c.Warehouse, value);
        }

        public string Role
        {
            get => GetRawString(c => c.Role);
            set
            {
                // Writing both keeps Service equal to Role whenever either is set through this
                // class.
                SetRawString(c => c.Role, value);
                SetRawString(c => c.Service, value);
            }
        }

        public string Server
        {
            get => RawServer;
            set
            {
                // This must run before RawServer is assigned, because Server still returns the old
                // value, and that old value is what gets replaced in the instance URL.
                ReplaceInstanceUrlServer(Server, value);
                RawServer = value;
            }
        }

        public int? Port
        {
            get => RawPort;
            set => RawPort = value;
        }

        public string Schema
        {
            get => RawSchema;
            set
            {
                // The same ordering reason as Server applies. For example, renaming schema PUBLIC
                // to Sales changes prefixes written as PUBLIC or public, since the match ignores
                // case.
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

        public string DatabaseName
        {
            get => RawDatabaseName;
            set => RawDatabaseName = value;
        }

        public string InitialSql
        {
            get => RawOneTimeSql;
            set => RawOneTimeSql = value;
        }

        string IServiceConnection.Service
        {
            get => GetRawString(c => c.Service);
            // Setting Service goes through Role, so the raw Role value changes too.
            set => Role = value;
        }

        public IReadOnlyList<ICustomSqlQuery> GetCustomSqlQueries()
        {
            return _customSql.GetCustomSqlQueries();
        }

        public string InstanceUrl
        {
            get => RawInstanceUrl;
            set => RawInstanceUrl = value;
        }


    }
}
