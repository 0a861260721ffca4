namespace Seldavex.PowerTools.Server;

using System;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Interfaces;

/// <summary>
/// Connects through the default REST and WgServer connectors for a fixed server URL.
/// </summary>
internal class SeldavexServerConnector : ApiConnector<ISeldavexServerConnection>
{
    private readonly Uri _seldavexServerUrl;

    internal SeldavexServerConnector(Uri seldavexServerUrl)
    {
        this._seldavexServerUrl = seldavexServerUrl ?? throw new ArgumentNullException(nameof(seldavexServerUrl));
    }

    internal override Task<ConnectResult<ISeldavexServerConnection>> ConnectAsync(
        TableauServerConnectionOptions options,
        CancellationToken cancel)
    {
        return SeldavexServerConnection.ConnectAsync(_seldavexServerUrl, options, cancel);
    }
}
