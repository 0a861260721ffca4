/*
 * Opens a server connection from a URL and a cancellation token and returns it wrapped in a
 * ConnectResult. Unlike ISeldavexServerClient, it takes no options.
 */
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Rest;
using Seldavex.PowerTools.Server.WgServer.Serialization;

namespace Seldavex.PowerTools.Server
{
    /// <summary>
    /// Defines public members for ISeldavexServerConnectionFactory implementations.
    /// </summary>
    public interface ISeldavexServerConnectionFactory
    {
        Task<ConnectResult<ISeldavexServerConnection>> ConnectAsync(string url, System.Threading.CancellationToken cancel);
    }
}
