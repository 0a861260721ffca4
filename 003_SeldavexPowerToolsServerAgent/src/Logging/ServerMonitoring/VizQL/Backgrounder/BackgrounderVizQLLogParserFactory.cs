/*
 * Builds the VizQL parser for backgrounder logs. The shared VizQLLogParser is given the
 * Backgrounder process type, which is its only difference from VizQLServerLogParserFactory.
 */
using System;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Server.Agent.LogMonitoring;
using Seldavex.PowerTools.Server.Agent.LogTracking;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Diagnostics;
using Seldavex.PowerTools.Server.Common.LogMonitoring.VizQL;
using Seldavex.PowerTools.Server.Common.LogMonitoring;

namespace Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.VizQL.Backgrounder
{
    public class BackgrounderVizQLLogParserFactory
    {
        public static ILogParser<BaseVizQLEntry> GetParser(
            ITableauAgentServerInfo serverInfo, 
            Guid agentKey, 
            ILogger logger,
            IMetricsLogger metricsLogger)
        {
            // A new parser is made on every call and nothing is cached here, so each CreateParser
            // call gets its own instance.
            return new VizQLLogParser(
                serverInfo,
                agentKey,
                TableauProcessType.Backgrounder, 
                logger,
                metricsLogger);
        }
    }
}
