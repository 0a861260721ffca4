/*
 * A shared, stateless ISimulationCoordinator that never makes a caller wait. Registration calls do
 * nothing and WhenReady returns an already-completed task, so SimulationLogRouter paces messages
 * by speed alone and never holds one source back for another.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Common.LogMonitoring;

namespace Seldavex.PowerTools.Server.Agent.Background.Simulation
{
    /// <summary>
    /// Trivial simulation coordinator that waits for no sources.
    /// </summary>
    public class UnorderedSimulationCoordinator : ISimulationCoordinator
    {
        private UnorderedSimulationCoordinator()
        {
        }

        /// <summary>
        /// The private constructor leaves this as the only instance.
        /// </summary>
        public static UnorderedSimulationCoordinator Instance { get; } = new UnorderedSimulationCoordinator();

        public void RegisterLogSource(ILogSource source)
        {
        }

        public void UnregisterLogSource(ILogSource source)
        {
        }

        public Task WhenReady(ILogSource source, DateTime messageTimestamp, CancellationToken cancel)
        {
            return Task.CompletedTask;
        }
    }
}
