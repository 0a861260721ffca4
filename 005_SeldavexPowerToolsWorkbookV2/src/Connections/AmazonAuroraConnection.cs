/*
 * Exposes an Aurora connection as typed properties over the raw connection data held by the base
 * class. Server, database, username and password are read and written as strings through the base
 * GetRawString and SetRawString, and the port goes through RawPort. Table listing and the SSL flag
 * are handed to two helpers that the constructor builds over the same Raw object, so the
 * properties and both helpers all work against that one shared raw state.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Connections;
using Seldavex.PowerTools.Workbook.Connections.Relations;

namespace Seldavex.PowerTools.Workbook.V2.Connections
{
    /// <summary>
    /// Represents a connection to an Amazon Aurora data source.
    /// </summary>
    [SeldavexConnectionType("aurora")]
    public sealed class AmazonAuroraConnection :
        DataSourceConnection,
        IServerConnection,
        ISecureConnection,
        ITableSpecificConnection,
        ISslConnection
    {
        /// <summary>
        /// Both helpers are bound to Raw once at construction and, being readonly, are never
        /// swapped out later.
        /// </summary>
        readonly ITableSpecificConnection _tables;
        readonly ISslConnection _sslConnectionHelper;

        internal AmazonAuroraConnection(IDataSourceConnectionContext context)
            : base(context)
        {
            // The type argument picks the kind of relation the helper works with when it lists
            // table names and tables.
            _tables = new TableRelationHelper<TableNameConnectionRelation>(Raw);
            _sslConnectionHelper = new SslModeConnectionHelper(Raw);
        }

        #region IServerConnection

        /// <inheritdoc cref="IServerNameConnection.Server"/>
        public string? Server
        {
            get => GetRawString(c => c.Server);
            set => SetRawString(c => c.Server, value);
        }

        /// <inheritdoc cref="IServerConnection.Port"/>
        public int? Port
        {
            get => RawPort;
            set => RawPort = value;
        }

        /// <inheritdoc cref="IDatabaseConnection.DatabaseName"/>
        public string? DatabaseName
        {
            get => GetRawString(c => c.DbName);
            set => SetRawString(c => c.DbName, value);
        }

        #endregion

        #region ISecureConnection

        /// <inheritdoc cref="ISecureConnection.Username"/>
        public string? Username
        {
            get => GetRawString(c => c.Username);
            set => SetRawString(c => c.Username, value);
        }

        /// <inheritdoc cref="ISecureConnection.Password"/>
        public string? Password
        {
            get => GetRawString(c => c.Password);
            set => SetRawString(c => c.Password, value);
        }

        #endregion

        #region ITableSpecificConnection

        /// <inheritdoc cref="ITableSpecificConnection.GetTableNames()"/>
        public IEnumerable<string> GetTableNames() => _tables.GetTableNames();

        /// <inheritdoc cref="ITableSpecificConnection.GetTables()"/>
        public IConnectionRelation[] GetTables() => _tables.GetTables();

        #endregion

        #region ISslConnection

        /// <inheritdoc cref="ISslConnection.RequiresSsl"/>
        public bool RequiresSsl
        {
            // No SSL value is stored in this class, so the helper alone decides how the flag is
            // read from and written to Raw.
            get => _sslConnectionHelper.RequiresSsl;
            set => _sslConnectionHelper.RequiresSsl = value;
        }

        #endregion
    }
}
