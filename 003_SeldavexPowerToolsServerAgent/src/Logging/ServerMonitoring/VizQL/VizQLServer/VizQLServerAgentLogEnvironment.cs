/*
 * Wires the VizQL server log source. The constructor takes file finders from
 * VizQLServerLogSplitter and creates a history serializer keyed by TrackingFileKey, and the other
 * members hand out a VizQLLogParser set to the VizQLServer process type, wrap entries into one
 * batch and release the serializer. Apart from splitter, key, log generator and process type, it
 * matches the backgrounder environment.
 */
using System;
using System.Collections.Generic;
using System.IO.Abstractions;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Server.Agent.Configuration;
using Seldavex.PowerTools.Server.Agent.LogMonitoring;
using Seldavex.PowerTools.Server.Agent.LogMonitoring.ServerMonitoring;
using Seldavex.PowerTools.Server.Agent.LogTracking;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Diagnostics;
using Seldavex.PowerTools.Server.Common.LogMonitoring;
using Seldavex.PowerTools.Server.Common.LogMonitoring.VizQL;

namespace Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.VizQL.VizQLServer
{
    public class VizQLServerAgentLogEnvironment : IVizQLServerAgentLogEnvironment
    {
        private readonly ITableauAgentServerInfo _serverInfo;
        private readonly Guid _agentKey;
        private readonly IFileSystem _fileSystem;
        private readonly ILogger _logger;
        private readonly IMetricsLogger _metricsLogger;

        /// <summary>
        /// Public and virtual, and read in the constructor, so an override changes which tracking
        /// history the serializer is created for.
        /// </summary>
        public virtual string TrackingFileKey { get; } = "vizqlserver_vizql";

        public LogGenerator LogGenerator { get; } = LogGenerator.VizqlServer;

        public VizQLServerAgentLogEnvironment(
            ITableauAgentServerInfo serverInfo,
            IAgentSettings settings,
            IFileSystem fileSystem,
            ILogger logger,
            IMetricsLogger metricsLogger,
            IFileHistorySerializerFactory serializerFactory)
        {
            // Settings are checked and read only for the agent key.
            Guard.AgainstNull(settings, nameof(settings));
            _serverInfo = Guard.AgainstNull(serverInfo, nameof(serverInfo));
            _agentKey = settings.AgentKey;
            _fileSystem = Guard.AgainstNull(fileSystem, nameof(fileSystem));
            _logger = Guard.AgainstNull(logger, nameof(logger));
            _metricsLogger = Guard.AgainstNull(metricsLogger, nameof(metricsLogger));

            var vizqlServerLogSplitter = new VizQLServerLogSplitter(_serverInfo, _fileSystem, _logger);
            // The list is exactly what the splitter returns.
            LogFileFinders = vizqlServerLogSplitter.SplitLogs();
            FileHistorySerializer = Guard.AgainstNull(serializerFactory, nameof(serializerFactory)).Create(TrackingFileKey);
        }

        public IFileHistorySerializer FileHistorySerializer { get; }
        public List<ILogFileFinder> LogFileFinders { get; }

        public ILogParser<BaseVizQLEntry> CreateParser()
        {
            // A new parser is made on each call from the same server info, agent key and loggers.
            return VizQLServerLogParserFactory.GetParser(_serverInfo, _agentKey, _logger, _metricsLogger);
        }

        public IEnumerable<BaseVizQLEntryBatch> CreateBatches(IEnumerable<BaseVizQLEntry> messages)
        {
            // One batch under this agent's key holds all messages, even when there are none.
            return new[] { new BaseVizQLEntryBatch(_agentKey, messages) };
        }

        public void Dispose()
        {
            FileHistorySerializer.Dispose();
        }
    }
}
