/*
 * Maps a webdata-direct connection's server, port and channel straight onto the shared raw
 * connection attributes, with no validation or rules between the properties.
 */
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Connections
{
    [SeldavexConnectionType("webdata-direct")]
    public sealed class WebDataConnection : Connection, IServerConnection, IServerNameConnection
    {
        internal WebDataConnection(IRawDataSourceConnection xml) : base(xml) { }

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

        public WebDataConnectorChannel Channel
        {
            // A missing channel attribute yields the enum's default value rather than null.
            get => GetRawEnum<WebDataConnectorChannel>(c => c.Channel).GetValueOrDefault();
            set => SetRawEnum<WebDataConnectorChannel>(c => c.Channel, value);
        }
    }
}
