using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.WgServer.Interfaces
{
    /// <summary>
    /// The system info document of the server.
    /// </summary>
    public interface ISystemEndpoint
    {
        Task<IResult<ISystemInfo>> GetSystemStatusAsync(CancellationToken cancel, int maxAttempts = 3, int retryWaitSeconds = 5);
    }
}
