/*
 * Connects to a server by URL, with or without explicit connection options. Both overloads take a
 * cancellation token and return the connection wrapped in a ConnectResult.
 */
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.WgServer.Serialization;

namespace Seldavex.PowerTools.Server.Interfaces
{
    /// <summary>
    /// Defines public members for ISeldavexServerClient implementations.
    /// </summary>
    public interface ISeldavexServerClient
    {
        Task<ConnectResult<ISeldavexServerConnection>> ConnectAsync(string seldavexServerUrl, CancellationToken cancel);

        Task<ConnectResult<ISeldavexServerConnection>> ConnectAsync(string seldavexServerUrl, TableauServerConnectionOptions options, CancellationToken cancel);
    }
}
