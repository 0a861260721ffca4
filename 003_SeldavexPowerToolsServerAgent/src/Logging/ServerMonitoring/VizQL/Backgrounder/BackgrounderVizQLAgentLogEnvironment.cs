/*
 * Wires the backgrounder VizQL log source. The constructor takes file finders from
 * VizQLBackgrounderLogSplitter and creates a history serializer keyed by TrackingFileKey, and the
 * other members hand out a VizQLLogParser set to the Backgrounder process type, wrap entries into
 * one batch and release the serializer. It differs from VizQLServerAgentLogEnvironment in
 * splitter, tracking key, log generator and process type, and in this key being protected rather
 * than public.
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

namespace Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.VizQL.Backgrounder
{
    public class BackgrounderVizQLAgentLogEnvironment : IBackgrounderVizQLAgentLogEnvironment
    {
        private readonly ITableauAgentServerInfo _serverInfo;
        private readonly Guid _agentKey;
        private readonly IFileSystem _fileSystem;
        private readonly ILogger _logger;
        private readonly IMetricsLogger _metricsLogger;

        /// <summary>
        /// Read in the constructor to create the serializer, so an override selects a different
        /// tracking history.
        /// </summary>
        protected virtual string TrackingFileKey { get; } = "backgrounder_vizql";

        public LogGenerator LogGenerator { get; } = LogGenerator.BackgrounderVizql;

        public BackgrounderVizQLAgentLogEnvironment(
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

            var vizqlBackgrounderLogSplitter = new VizQLBackgrounderLogSplitter(_serverInfo, _fileSystem, _logger);
            // The list is exactly what the splitter returns, and no finder is appended.
            LogFileFinders = vizqlBackgrounderLogSplitter.SplitLogs();
            FileHistorySerializer = Guard.AgainstNull(serializerFactory, nameof(serializerFactory)).Create(TrackingFileKey);
        }

        public IFileHistorySerializer FileHistorySerializer { get; }
        public List<ILogFileFinder> LogFileFinders { get; }

        public ILogParser<BaseVizQLEntry> CreateParser()
        {
            // Each call gets a new parser from the static factory.
            return BackgrounderVizQLLogParserFactory.GetParser(
                _serverInfo,
                _agentKey,
                _logger,
                _metricsLogger);
        }

        public IEnumerable<BaseVizQLEntryBatch> CreateBatches(IEnumerable<BaseVizQLEntry> messages)
        {
            // All messages go into one batch under this agent's key, and empty input still gives
            // one batch.
            return new[] { new BaseVizQLEntryBatch(_agentKey, messages) };
        }

        public void Dispose()
        {
            FileHistorySerializer.Dispose();
        }
    }
}
