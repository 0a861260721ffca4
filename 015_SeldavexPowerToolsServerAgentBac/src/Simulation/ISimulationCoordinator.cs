using System;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Common.LogMonitoring;

namespace Seldavex.PowerTools.Server.Agent.Background.Simulation
{
    /// <summary>
    /// Lets the log sources of a replay release their messages in time order (or not at all ordered).
    /// </summary>
    public interface ISimulationCoordinator
    {
        void RegisterLogSource(ILogSource source);

        void UnregisterLogSource(ILogSource source);

        /// <summary>Completes when the source's message with this timestamp may be sent.</summary>
        Task WhenReady(ILogSource source, DateTime messageTimestamp, CancellationToken cancel);
    }
}
