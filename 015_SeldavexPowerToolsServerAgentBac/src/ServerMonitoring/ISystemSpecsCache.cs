using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Server.Agent.Background.ServerMonitoring
{
    /// <summary>
    /// This machine's system specs, gathered once.
    /// </summary>
    public interface ISystemSpecsCache
    {
        Task InitAsync(CancellationToken cancel = default(CancellationToken));

        Task<SystemSpecs> GetAsync(CancellationToken cancel = default(CancellationToken));
    }
}
