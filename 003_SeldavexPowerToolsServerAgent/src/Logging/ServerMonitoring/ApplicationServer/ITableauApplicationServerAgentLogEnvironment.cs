using Seldavex.PowerTools.Server.Common.LogMonitoring;
using Seldavex.PowerTools.Server.Common.LogMonitoring.ApplicationServer;

namespace Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.ApplicationServer
{
    /// <summary>
    /// The application server's (vizportal) request logs.
    /// </summary>
    public interface ITableauApplicationServerAgentLogEnvironment : IAgentLogEnvironment<UserRequestEntry, UserRequestEntryBatch>
    {
    }
}
