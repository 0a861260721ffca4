/*
 * Wraps a Redshift connection record. Server, database name, user name and password are mapped to
 * raw string fields through GetRawString and SetRawString, and the port goes through RawPort.
 * Table names, table relations, custom SQL queries and the SSL flag are passed on to three helpers
 * that the constructor builds over the same Raw record. There are no Kerberos settings here.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Connections;
using Seldavex.PowerTools.Workbook.Connections.Relations;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.V2.Connections
{
    /// <summary>
    ///     Helper class to work with a Redshift data source.
    /// </summary>
    [SeldavexConnectionType("redshift")]
    public sealed class RedshiftConnection : DataSourceConnection, ISecureConnection, ICustomSqlConnection, ITableSpecificConnection, ISslConnection
    {
        private readonly ICustomSqlConnection _customSql;
        private readonly ITableSpecificConnection _tables;
        private readonly ISslConnection _sslConnection;

        /// <inheritdoc />
        internal RedshiftConnection(IDataSourceConnectionContext context) : base(context)
        {
            // Each helper gets the same Raw reference, which the base constructor has already made
            // available.
            _customSql = new CustomSqlConnectionHelper(Raw);
            _tables = new TableRelationHelper<TableNameConnectionRelation>(Raw);
            // SSL is handled by SslModeConnectionHelper rather than the UseSslConnectionHelper
            // that the PostgreSQL connection uses, so RequiresSsl here is read and written by a
            // different helper.
            _sslConnection = new SslModeConnectionHelper(Raw);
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
            // The port goes through the base class's RawPort rather than a string field.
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

        /// <inheritdoc />
        public bool RequiresSsl
        {
            // Forwarded unchanged to the SSL helper; this class keeps no SSL flag of its own.
            get => _sslConnection.RequiresSsl;
            set => _sslConnection.RequiresSsl = value;
        }
    }
}
