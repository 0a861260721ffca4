/*
 * Wires data server VizQL logs into the agent. The constructor finds the log files once through
 * VizQLDataServerLogSplitter and creates a file history serializer under a tracking key.
 * CreateParser supplies a VizQL parser for the data server process type, and CreateBatches wraps
 * parsed entries with the agent key. Dispose releases the serializer.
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

namespace Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.VizQL
{
    public class DataServerVizQLAgentLogEnvironment : IDataServerVizQLAgentLogEnvironment
    {
        private readonly ITableauAgentServerInfo _serverInfo;
        private readonly Guid _agentKey;
        private readonly IFileSystem _fileSystem;
        private readonly ILogger _logger;
        private readonly IMetricsLogger _metricsLogger;
        /// <summary>
        /// Virtual so a subclass can keep its history under another key; it is read in the
        /// constructor when the serializer is created.
        /// </summary>
        protected virtual string TrackingFileKey { get; } = "dataserver_vizql";

        ///<inheritdoc />
        public LogGenerator LogGenerator { get; } = LogGenerator.VizqlDataServer;

        public DataServerVizQLAgentLogEnvironment(ITableauAgentServerInfo serverInfo, IAgentSettings settings,
            IFileSystem fileSystem,
            ILogger logger, 
            IMetricsLogger metricsLogger,
            IFileHistorySerializerFactory serializerFactory)
        {
            // Checked before AgentKey is read, since settings itself is not kept.
            Guard.AgainstNull(settings, nameof(settings));

            _serverInfo = Guard.AgainstNull(serverInfo, nameof(serverInfo));
            _agentKey = settings.AgentKey;
            _fileSystem = Guard.AgainstNull(fileSystem, nameof(fileSystem));
            _logger = Guard.AgainstNull(logger, nameof(logger));
            _metricsLogger = Guard.AgainstNull(metricsLogger, nameof(metricsLogger));

            var vizqlDataServerLogSplitter = new VizQLDataServerLogSplitter(_serverInfo, _fileSystem, _logger);
            // Called only here and without a sorter, so LogFileFinders is fixed for the object's
            // lifetime; a missing directory or failed scan leaves it an empty list.
            LogFileFinders = vizqlDataServerLogSplitter.SplitLogs();

            FileHistorySerializer = Guard.AgainstNull(serializerFactory, nameof(serializerFactory)).Create(TrackingFileKey);
        }

        ///<inheritdoc />
        public IFileHistorySerializer FileHistorySerializer { get; }

        ///<inheritdoc />
        public List<ILogFileFinder> LogFileFinders { get; }

        ///<inheritdoc />
        public ILogParser<BaseVizQLEntry> CreateParser()
        {
            // Returns a new parser on every call.
            return Server.Agent.Logging.ServerMonitoring.VizQL.DataServerVizQLLogParserFactory.GetParser(_serverInfo, _agentKey, _logger, _metricsLogger);
        }       

        ///<inheritdoc />
        public IEnumerable<BaseVizQLEntryBatch> CreateBatches(IEnumerable<BaseVizQLEntry> messages)
        {
            // Each call yields exactly one batch holding all given messages, even when there are
            // none.
            return new[] {new BaseVizQLEntryBatch(_agentKey, messages)};
        }

        public void Dispose()
        {
            FileHistorySerializer.Dispose();
        }
    }
}
