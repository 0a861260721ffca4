using Seldavex.PowerTools.Server.Common.Messaging.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.Backgrounder
{
    /// <summary>
    /// Reads what an extract refresh job works on from the job's argument list.
    /// </summary>
    public interface IBackgroundJobArgumentsParser
    {
        /// <summary>The refreshed entity, or null when the arguments do not name one.</summary>
        ExtractRefreshArguments Parse(string arguments, int siteId);
    }
}
