using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Connections
{
    /// <summary>
    /// Provides ways to read and write a data source for the Amazon Athena connection class.
    /// </summary>
    [SeldavexConnectionType("athena")]
    public sealed class AmazonAthenaConnection : Connection, ISecureConnection, IServerConnection
    {
        internal AmazonAthenaConnection(IRawDataSourceConnection xml)
           : base(xml)
        {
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
    }
}
