/*
 * Holds the server URL given at construction and opens REST connections by passing it, with the
 * connection options and cancellation token, to RestApiConnection.ConnectAsync.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Rest.Interfaces;

namespace Seldavex.PowerTools.Server.Rest
{
    internal class RestApiConnector : ApiConnector<IRestApiConnection>
    {
        private readonly Uri _seldavexServerUrl;

        internal RestApiConnector(Uri seldavexServerUrl)
        {
            // A null URL is rejected here so that ConnectAsync always has an address.
            _seldavexServerUrl = seldavexServerUrl ?? throw new ArgumentNullException(nameof(seldavexServerUrl));
        }

        internal override Task<ConnectResult<IRestApiConnection>> ConnectAsync(TableauServerConnectionOptions options, CancellationToken cancel)
        {
            return RestApiConnection.ConnectAsync(_seldavexServerUrl, options, cancel);
        }
    }
}
