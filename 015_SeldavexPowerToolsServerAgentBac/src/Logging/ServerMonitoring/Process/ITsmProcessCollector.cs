using System.Collections.Immutable;
using System.Threading;
using System.Threading.Tasks;

namespace Seldavex.PowerTools.Server.Agent.Background.Logging.ServerMonitoring.Process
{
    /// <summary>
    /// Lists the processes the monitored server's service manager runs on this machine.
    /// </summary>
    public interface ITsmProcessCollector
    {
        Task<IImmutableList<TsmProcess>> GetProcessesAsync(CancellationToken cancel);

        /// <summary>Whether a scan has completed, and the process ids it found.</summary>
        (bool Initialized, IImmutableList<uint> ProcessIds) GetCachedProcessIds();
    }
}
