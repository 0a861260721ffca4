/*
 * Exposes a Google Cloud SQL data source as typed properties over the raw connection record held
 * by the DataSourceConnection base. Server, port, database, user and password are read and written
 * directly through the base's raw accessors. Table listing and the SSL flag are forwarded to two
 * helpers that the constructor builds over the same Raw data, so every property edits one shared
 * record.
 */
namespace Seldavex.PowerTools.Workbook.V2.Connections
{
    using System.Collections.Generic;
    using Seldavex.PowerTools.Workbook.Connections;
    using Seldavex.PowerTools.Workbook.Connections.Relations;
    using Seldavex.PowerTools.Workbook.Physical;

    /// <summary>
    /// Defines the <see cref="GoogleCloudSqlConnection" />.
    /// </summary>
    [SeldavexConnectionType("googlecloudsql")]
    public sealed class GoogleCloudSqlConnection : DataSourceConnection, IServerConnection, IServerNameConnection, IDatabaseConnection, ISecureConnection, IUserConnection, IPasswordProtectedConnection, ITableSpecificConnection, ISslConnection
    {
        /// <summary>
        /// Defines the _tables.
        /// </summary>
        private readonly ITableSpecificConnection _tables;

        /// <summary>
        /// Defines the _sslConnectionHelper.
        /// </summary>
        private readonly ISslConnection _sslConnectionHelper;

        /// <summary>
        /// Initializes a new instance of the <see cref="GoogleCloudSqlConnection"/> class.
        /// </summary>
        /// <param name="context">The <see cref="IDataSourceConnectionContext"/>.</param>
        internal GoogleCloudSqlConnection(IDataSourceConnectionContext context) : base(context)
        {
            // Both helpers wrap the same Raw object the string properties use, so table lookups
            // and the SSL flag work on the data those properties change.
            _tables = new TableRelationHelper<TableNameConnectionRelation>(Raw);
            // SSL goes through SslModeConnectionHelper here, a different helper type from the
            // UseSslConnectionHelper in HadoopConnectionBase, so RequiresSsl is stored by this
            // helper's own logic.
            _sslConnectionHelper = new SslModeConnectionHelper(Raw);
        }

        /// <inheritdoc />
        public string Server
        {
            get => GetRawString(c => c.Server);
            set => SetRawString(c => c.Server, value);
        }

        /// <inheritdoc/>
        public int? Port
        {
            // Port uses the base's RawPort rather than a string accessor, so it is a nullable int
            // instead of text.
            get => RawPort;
            set => RawPort = value;
        }

        /// <inheritdoc/>
        public string DatabaseName
        {
            // The database name is kept in the raw DbName field.
            get => GetRawString(c => c.DbName);
            set => SetRawString(c => c.DbName, value);
        }

        /// <inheritdoc/>
        public string Username
        {
            get => GetRawString(c => c.Username);
            set => SetRawString(c => c.Username, value);
        }

        /// <inheritdoc/>
        public string Password
        {
            get => GetRawString(c => c.Password);
            set => SetRawString(c => c.Password, value);
        }

        /// <inheritdoc/>
        public IEnumerable<string> GetTableNames() => _tables.GetTableNames();

        /// <inheritdoc/>
        public IConnectionRelation[] GetTables() => _tables.GetTables();

        /// <inheritdoc />
        public bool RequiresSsl
        {
            get => _sslConnectionHelper.RequiresSsl;
            set => _sslConnectionHelper.RequiresSsl = value;
        }
    }
}
