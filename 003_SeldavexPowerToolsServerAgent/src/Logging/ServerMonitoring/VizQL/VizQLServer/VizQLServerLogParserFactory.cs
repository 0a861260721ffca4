/*
 * Builds the VizQL parser for VizQL server logs by passing the VizQLServer process type to the
 * shared VizQLLogParser; a new instance is made on every call and nothing is cached.
 */
using System;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Server.Agent.LogMonitoring;
using Seldavex.PowerTools.Server.Agent.LogTracking;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Diagnostics;
using Seldavex.PowerTools.Server.Common.LogMonitoring.VizQL;
using Seldavex.PowerTools.Server.Common.LogMonitoring;

namespace Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.VizQL.VizQLServer
{
    public class VizQLServerLogParserFactory
    {
        public static ILogParser<BaseVizQLEntry> GetParser(
            ITableauAgentServerInfo serverInfo,
            Guid agentKey,
            ILogger logger,
            IMetricsLogger metricsLogger)
        {
            return new VizQLLogParser(serverInfo, agentKey, TableauProcessType.VizQLServer, logger, metricsLogger);
        }
    }
}
