using System.Collections.Immutable;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Server.Agent.Background.ServerMonitoring
{
    /// <summary>
    /// Finds the running processes of the monitored server that its configuration defines, and reports them.
    /// </summary>
    public interface ISeldavexProcessesCollector
    {
        Task<ImmutableArray<SeldavexProcessDetails>> CollectSeldavexProcessesAsync(CancellationToken cancel);
    }
}
