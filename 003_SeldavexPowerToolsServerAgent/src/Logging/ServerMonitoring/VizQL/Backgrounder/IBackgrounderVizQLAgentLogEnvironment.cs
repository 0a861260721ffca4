using Seldavex.PowerTools.Server.Common.LogMonitoring;
using Seldavex.PowerTools.Server.Common.LogMonitoring.VizQL;

namespace Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.VizQL.Backgrounder
{
    /// <summary>
    /// The VizQL logs the backgrounder writes.
    /// </summary>
    public interface IBackgrounderVizQLAgentLogEnvironment : IAgentLogEnvironment<BaseVizQLEntry, BaseVizQLEntryBatch>
    {
    }
}
