using System.Collections.Generic;
using Seldavex.PowerTools.Collections.Generic;
using Seldavex.PowerTools.Workbook.Connections.Relations;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Connections
{
    /// <summary>
    /// Provides ways to read and write a data source for the Amazon Aurora connection class.
    /// </summary>
    [SeldavexConnectionType("aurora")]
    public sealed class AmazonAuroraConnection : Connection, IServerConnection, IDatabaseConnection, ISecureConnection, ITableSpecificConnection, ISslConnection
    {
        /// <summary>
        /// Table reads and the SSL flag are delegated to helpers bound to this connection.
        /// </summary>
        readonly ITableSpecificConnection _tables;
        readonly ISslConnection _sslConnectionHelper;

        /// <summary>
        /// The helpers hold this instance, so their reads and writes go to the same underlying XML
        /// as the Raw properties.
        /// </summary>
        internal AmazonAuroraConnection(IRawDataSourceConnection xml) : base(xml)
        {
            _tables = new TableRelationHelper<TableNameConnectionRelation>(this);
            _sslConnectionHelper = new SslModeConnectionHelper(this);
        }

        /// <summary>
        /// Gets or sets the server that will be used when connecting.
        /// </summary>
        public string Server
        {
            get { return RawServer; }
            set { RawServer = value; }
        }

        /// <summary>
        /// Gets or sets the port to connect to on the remote server.
        /// </summary>
        public int? Port
        {
            get { return RawPort; }
            set { RawPort = value; }
        }

        /// <summary>
        /// Gets or sets the name of the database.
        /// </summary>
        public string DatabaseName
        {
            get { return RawDatabaseName; }
            set { RawDatabaseName = value; }
        }

        /// <summary>
        /// Gets or sets the username that is used to log in to the remote server.
        /// </summary>
        /// <remarks>PowerTools will not prompt for a username or password if they are left blank. It will attempt to login as a guest.</remarks>
        public string Username
        {
            get { return RawUsername; }
            set { RawUsername = value; }
        }

        /// <summary>
        /// Gets or sets the password that is passed when logging in to the remote server.
        /// </summary>
        public string Password
        {
            get { return RawPassword; }
            set { RawPassword = value; }
        }

        /// <summary>
        /// Gets all of the tables that are standard tables in the data source. Returns the names of the tables, not fully qualified names.
        /// </summary>
        /// <returns>A collection of the names of tables.</returns>
        public IEnumerable<string> GetTableNames()
        {
            return _tables.GetTableNames();
        }

        public IConnectionRelation[] GetTables()
        {
            return _tables.GetTables();
        }

        /// <summary>
        /// Reading and writing go through the SSL mode helper, which maps the flag onto the
        /// connection's SSL mode.
        /// </summary>
        public bool RequiresSsl
        {
            get { return _sslConnectionHelper.RequiresSsl; }
            set { _sslConnectionHelper.RequiresSsl = value; }
        }
    }
}
