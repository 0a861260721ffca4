/*
 * Creates a VizQLLogParser fixed to the DataServer process type, a new one per call, from the
 * given server info, agent key, logger and metrics logger;
 * DataServerVizQLAgentLogEnvironment.CreateParser calls it.
 */
using System;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Server.Agent.LogMonitoring;
using Seldavex.PowerTools.Server.Agent.LogMonitoring.ServerMonitoring;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Diagnostics;
using Seldavex.PowerTools.Server.Common.LogMonitoring.VizQL;
using Seldavex.PowerTools.Server.Common.LogMonitoring;

namespace Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.VizQL
{
    public static class DataServerVizQLLogParserFactory
    {
        public static ILogParser<BaseVizQLEntry> GetParser(ITableauAgentServerInfo serverInfo, Guid agentKey, 
            ILogger logger, 
            IMetricsLogger metricsLogger)
        {
            return new VizQLLogParser(serverInfo, agentKey, TableauProcessType.DataServer, logger, metricsLogger);
        }
    }
}
