using Seldavex.PowerTools.Server.Common.LogMonitoring;
using Seldavex.PowerTools.Server.Common.LogMonitoring.VizQL;

namespace Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.VizQL.VizQLServer
{
    /// <summary>
    /// The VizQL server's logs.
    /// </summary>
    public interface IVizQLServerAgentLogEnvironment : IAgentLogEnvironment<BaseVizQLEntry, BaseVizQLEntryBatch>
    {
    }
}
