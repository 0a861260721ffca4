using Seldavex.PowerTools.Server.Common.LogMonitoring;
using Seldavex.PowerTools.Server.Common.LogMonitoring.Httpd;

namespace Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.Httpd
{
    /// <summary>
    /// Parses one line of the gateway's access log in the format of one server version.
    /// </summary>
    public interface IHttpdLogEntryParser
    {
        HttpdLogEntry Parse(string httpdRequest, ILogSource logSource);

        bool MatchesExpression(string httpdRequest);
    }
}
