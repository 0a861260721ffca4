/*
 * Graph-simulation variant of the backgrounder VizQL log environment. It passes every constructor
 * argument unchanged to its base class and differs from it only in the tracking file key it
 * reports.
 */
using System.IO.Abstractions;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Server.Agent.Configuration;
using Seldavex.PowerTools.Server.Agent.LogTracking;
using Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.VizQL.Backgrounder;
using Seldavex.PowerTools.Server.Common.Diagnostics;

namespace Seldavex.PowerTools.Server.Agent.Background.Simulation.VizQL
{
    public class BackgrounderVizQLGraphLogEnvironment : BackgrounderVizQLAgentLogEnvironment
    {
        public BackgrounderVizQLGraphLogEnvironment(ITableauAgentServerInfo serverInfo, IAgentSettings settings, IFileSystem fileSystem, ILogger logger, IMetricsLogger metricsLogger, IFileHistorySerializerFactory serializerFactory)
            : base(serverInfo, settings, fileSystem, logger, metricsLogger, serializerFactory)
        {
        }

        /// <summary>
        /// Overrides the base key with its own literal, so this environment's file tracking is kept
        /// under a separate name.
        /// </summary>
        protected override string TrackingFileKey => "graph-backgrounder_vizql";
    }
}
