using System;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.WgServer.Interfaces;

namespace Seldavex.PowerTools.Server.WgServer
{
    /// <summary>
    /// Builds the WgServer connection from server info already read over REST, without a request.
    /// </summary>
    internal class WgServerSilentApiConnector : ApiConnector<IWgServerApiConnection>
    {
        private readonly ServerInfo _serverInfo;

        internal WgServerSilentApiConnector(ServerInfo serverInfo)
        {
            _serverInfo = serverInfo ?? throw new ArgumentNullException(nameof(serverInfo));
        }

        internal override Task<ConnectResult<IWgServerApiConnection>> ConnectAsync(TableauServerConnectionOptions options, CancellationToken cancel)
        {
            return WgServerApiConnection.ConnectAsync(_serverInfo, options, cancel);
        }
    }
}
