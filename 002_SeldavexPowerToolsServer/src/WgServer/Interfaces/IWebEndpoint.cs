using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.WgServer.Interfaces
{
    /// <summary>
    /// The JSON web API methods of the server.
    /// </summary>
    public interface IWebEndpoint
    {
        Task<IResult<IWebServerInfo>> GetServerInfoAsync(CancellationToken cancel);

        Task<IResult<IWorkerProcessStatus>> GetWorkerProcessStatusAsync(IWebServerInfoProcess process, CancellationToken cancel);
    }
}
