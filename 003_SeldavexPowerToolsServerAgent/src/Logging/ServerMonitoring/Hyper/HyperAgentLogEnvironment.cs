/*
 * Wires the Hyper log source together. The constructor takes the file finders from
 * HyperLogSplitter and creates a history serializer keyed by TrackingFileKey, and the other
 * members hand out a new HyperLogParser, wrap entries into one batch and release the serializer.
 * Entries are parsed by the one HyperLogEntryParser that the factory returns for every version.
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
using Seldavex.PowerTools.Server.Common.LogMonitoring;
using Seldavex.PowerTools.Server.Common.LogMonitoring.Hyper;

namespace Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.Hyper
{
    public class HyperAgentLogEnvironment : IHyperAgentLogEnvironment
    {
        private readonly ILogger _logger;
        private readonly ITableauAgentServerInfo _serverInfo;
        private readonly Guid _agentKey;
        private readonly IFileSystem _fileSystem;
        
        public virtual string TrackingFileKey { get; } = "hyper";

        /// <summary>
        /// The empty list set here is replaced in the constructor by the splitter's list.
        /// </summary>
        public List<ILogFileFinder> LogFileFinders { get; } = new List<ILogFileFinder>();

        public LogGenerator LogGenerator { get; } = LogGenerator.Hyper;


        public HyperAgentLogEnvironment(
            ITableauAgentServerInfo serverInfo, 
            IAgentSettings settings,
            IFileSystem fileSystem,
            ILogger logger, 
            IFileHistorySerializerFactory serializerFactory)
        {
            // Settings are checked and read only for the agent key.
            Guard.AgainstNull(settings, nameof(settings));
            _logger = Guard.AgainstNull(logger, nameof(logger));
            _serverInfo = Guard.AgainstNull(serverInfo, nameof(serverInfo));
            _agentKey = settings.AgentKey;
            _fileSystem = Guard.AgainstNull(fileSystem, nameof(fileSystem));

            var hyperLogSplitter = new HyperLogSplitter(_serverInfo, _fileSystem, _logger);
            // Unlike the httpd environment, no extra finder is appended; the list is exactly what
            // the splitter returns.
            LogFileFinders = hyperLogSplitter.SplitLogs();
            FileHistorySerializer = Guard.AgainstNull(serializerFactory, nameof(serializerFactory)).Create(TrackingFileKey);
        }

        public IFileHistorySerializer FileHistorySerializer { get; }

        public ILogParser<HyperLogEntry> CreateParser()
        {
            // Each call builds a new parser and factory, and the same server info drives both
            // version and time-zone handling.
            return new HyperLogParser(
                new HyperLogEntryParserFactory(_agentKey, _serverInfo), 
                _serverInfo);
        }

        public IEnumerable<HyperLogEntryBatch> CreateBatches(IEnumerable<HyperLogEntry> messages)
        {
            // All messages go into one batch under this agent's key.
            return new[] { new HyperLogEntryBatch(_agentKey, messages) };
        }

        public void Dispose()
        {
            FileHistorySerializer.Dispose();
        }
    }
}
