using Seldavex.PowerTools.Server.Common.LogMonitoring;
using Seldavex.PowerTools.Server.Common.LogMonitoring.Hyper;

namespace Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.Hyper
{
    /// <summary>
    /// The Hyper data engine's logs.
    /// </summary>
    public interface IHyperAgentLogEnvironment : IAgentLogEnvironment<HyperLogEntry, HyperLogEntryBatch>
    {
    }
}
