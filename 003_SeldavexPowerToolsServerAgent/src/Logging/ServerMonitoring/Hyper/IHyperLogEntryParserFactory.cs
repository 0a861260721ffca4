using Seldavex.PowerTools.Versioning;

namespace Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.Hyper
{
    /// <summary>
    /// Picks the Hyper log line parser for a server version.
    /// </summary>
    public interface IHyperLogEntryParserFactory
    {
        IHyperLogEntryParser GetParser(TableauProductVersion version);
    }
}
