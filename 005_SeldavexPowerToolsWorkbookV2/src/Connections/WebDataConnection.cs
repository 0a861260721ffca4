using Seldavex.PowerTools.Workbook.Physical;
using Seldavex.PowerTools.Workbook.Connections;
using System.Collections.Generic;

namespace Seldavex.PowerTools.Workbook.V2.Connections
{
    /// <summary>
    /// Maps the "webdata-direct" connection class to this type.
    /// </summary>
    [SeldavexConnectionType("webdata-direct")]
    public sealed class WebDataConnection : DataSourceConnection, IServerConnection, IServerNameConnection
    {
        internal WebDataConnection(IDataSourceConnectionContext context) : base(context) { }

        /// IServerNameConnection
        /// <summary>
        /// Gets or sets the web server for a http(s) url to a web data connector. 
        /// </summary>
        /// <value>The server to connect.</value>
        /// <remarks>
        /// <para>Does not include protocol or port in this setting. Use the
        /// <see cref="Port"/> property to get or set the port.</para>
        /// </remarks>
        public string Server
        {
            get { return GetRawString(c => c.Server); }
            set { SetRawString(c => c.Server, value); }
        }

        /// IServerNameConnection
        /// <value>The port to connect on.</value>
        /// <inheritdoc cref="IServerNameConnection.Server"/>
        public int? Port
        {
            // Null means no port is stored; the protocol is never part of either Server or Port.
            get { return RawPort; }
            set { RawPort = value; }
        }

        /// <summary>
        /// Gets or sets the channel to use to send data to Tableau. 
        /// </summary>
        public WebDataConnectorChannel Channel
        {
            // A missing or unparsed channel attribute reads as the enum's default member, so
            // reading it cannot tell absent from the first value.
            get { return GetRawEnum<WebDataConnectorChannel>(x => x.Channel).GetValueOrDefault(); }
            set { SetRawEnum<WebDataConnectorChannel>(x => x.Channel, value); }
        }
    }
}
