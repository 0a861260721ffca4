using Seldavex.PowerTools.Server.Common.LogMonitoring;
using Seldavex.PowerTools.Server.Common.LogMonitoring.Hyper;

namespace Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.Hyper
{
    /// <summary>
    /// Parses one line of a Hyper log.
    /// </summary>
    public interface IHyperLogEntryParser
    {
        HyperLogEntry Parse(string hyperRequest, ILogSource logSource);
    }
}
