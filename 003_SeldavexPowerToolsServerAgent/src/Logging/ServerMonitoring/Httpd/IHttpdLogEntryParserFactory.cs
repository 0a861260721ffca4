using Seldavex.PowerTools.Versioning;

namespace Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.Httpd
{
    /// <summary>
    /// Picks the access-log line parser for a server version.
    /// </summary>
    public interface IHttpdLogEntryParserFactory
    {
        IHttpdLogEntryParser GetParser(TableauProductVersion version);
    }
}
