using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Connections
{
    /// <summary>
    /// Base for cloud file sources: they expose only a username, with no server, port or password
    /// properties.
    /// </summary>
    public abstract class CloudFileConnection : Connection, ICloudFileConnection, IUserConnection
    {
        /// <summary>
        /// Use when creating a connection
        /// </summary>
        /// <param name="xml">The wrapped XML.</param>
        internal CloudFileConnection(IRawDataSourceConnection xml)
            : base(xml)
        {
        }

        /// <summary>
        /// Gets or sets the username.
        /// </summary>
        /// <value>The username.</value>
        public string Username
        {
            get
            {
                return RawUsername;
            }
            set
            {
                RawUsername = value;
            }
        }
    }
}
