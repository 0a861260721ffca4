/*
 * Supplies the Hyper entry parser; the version argument is ignored, and the same instance, built
 * once with the agent key and server info, is returned on every call.
 */
using System;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Versioning;

namespace Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.Hyper
{
    public class HyperLogEntryParserFactory : IHyperLogEntryParserFactory
    {
        private readonly HyperLogEntryParser _hyperEntryParser;

        public HyperLogEntryParserFactory(Guid agentKey, ITableauAgentServerInfo serverInfo)
        {
            _hyperEntryParser = new HyperLogEntryParser(agentKey, serverInfo);
        }

        public IHyperLogEntryParser GetParser(TableauProductVersion version)
        {
            return _hyperEntryParser;
        }
    }
}
