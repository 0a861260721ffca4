using Seldavex.PowerTools.Server.Common.LogMonitoring;
using Seldavex.PowerTools.Server.Common.Messaging.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.Backgrounder
{
    /// <summary>
    /// The backgrounder's job logs.
    /// </summary>
    public interface IBackgrounderAgentLogEnvironment : IAgentLogEnvironment<BackgroundJobLogMessage, BackgroundJobLogMessageBatch>
    {
    }
}
