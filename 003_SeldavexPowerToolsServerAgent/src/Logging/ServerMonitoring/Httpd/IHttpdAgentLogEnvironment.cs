using Seldavex.PowerTools.Server.Common.LogMonitoring;
using Seldavex.PowerTools.Server.Common.LogMonitoring.Httpd;

namespace Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.Httpd
{
    /// <summary>
    /// The gateway's access logs.
    /// </summary>
    public interface IHttpdAgentLogEnvironment : IAgentLogEnvironment<HttpdLogEntry, HttpdLogEntryBatch>
    {
    }
}
