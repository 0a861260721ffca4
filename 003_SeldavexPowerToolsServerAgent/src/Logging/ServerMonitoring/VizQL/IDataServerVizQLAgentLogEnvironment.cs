using Seldavex.PowerTools.Server.Common.LogMonitoring;
using Seldavex.PowerTools.Server.Common.LogMonitoring.VizQL;

namespace Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.VizQL
{
    /// <summary>
    /// The VizQL logs the data server writes.
    /// </summary>
    public interface IDataServerVizQLAgentLogEnvironment : IAgentLogEnvironment<BaseVizQLEntry, BaseVizQLEntryBatch>
    {
    }
}
