using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.WgServer.Endpoints;

namespace Seldavex.PowerTools.Server.WgServer.Interfaces
{
    /// <summary>
    /// The system info document of the server.
    /// </summary>
    public interface ISystemEndpoint
    {
        Task<IResult<ISystemInfo>> GetSystemStatusAsync(CancellationToken cancel, int maxAttempts = SystemEndpoint.SYSTEM_INFO_MAX_ATTEMPTS, int retryWaitSeconds = SystemEndpoint.SYSTEM_INFO_WAIT_SECONDS);
    }
}
