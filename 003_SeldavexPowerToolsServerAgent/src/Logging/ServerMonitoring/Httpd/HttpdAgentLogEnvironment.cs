/*
 * Wires the httpd log source together. The constructor builds the list of file finders and a
 * history serializer keyed by TrackingFileKey, and the other members hand out a fresh parser, wrap
 * entries into batches and release the serializer. The parser picks its entry layout per server
 * version through HttpdLogEntryParserFactory.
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
using Seldavex.PowerTools.Server.Common.LogMonitoring.Httpd;

namespace Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.Httpd
{
    public class HttpdAgentLogEnvironment : IHttpdAgentLogEnvironment
    {
        private readonly ILogger _logger;
        private readonly ITableauAgentServerInfo _serverInfo;
        private readonly Guid _agentKey;
        private readonly IFileSystem _fileSystem;
        private readonly ITableauServerUrlParser _urlParser;

        /// <summary>
        /// Read in the constructor to create the serializer, so an override changes which tracking
        /// history is used.
        /// </summary>
        public virtual string TrackingFileKey { get; } = "httpd";

        public List<ILogFileFinder> LogFileFinders { get; } = new List<ILogFileFinder>();

        public LogGenerator LogGenerator { get; } = LogGenerator.Httpd;


        public HttpdAgentLogEnvironment(
			ITableauAgentServerInfo serverInfo,
			IAgentSettings settings,
			IFileSystem fileSystem,
			ILogger logger,
			IFileHistorySerializerFactory serializerFactory,
			ITableauServerUrlParser urlParser)
        {
            // Settings are only checked and read for the agent key, never kept.
            Guard.AgainstNull(settings, nameof(settings));
			_logger = Guard.AgainstNull(logger, nameof(logger));

			_serverInfo = Guard.AgainstNull(serverInfo, nameof(serverInfo));
            _agentKey = settings.AgentKey;
			_urlParser = Guard.AgainstNull(urlParser, nameof(urlParser));
			_fileSystem = Guard.AgainstNull(fileSystem, nameof(fileSystem));

			// Gateway finders go into the list first, and the httpd finder is appended after them.
			var standaloneGatewayLogSplitter = new StandaloneGatewayLogFileSplitter(_serverInfo, _fileSystem, _logger);
            LogFileFinders.AddRange(standaloneGatewayLogSplitter.SplitLogs());
			LogFileFinders.Add(new HttpdLogFileFinder(_serverInfo, _fileSystem, _logger));
			FileHistorySerializer = Guard.AgainstNull(serializerFactory, nameof(serializerFactory)).Create(TrackingFileKey);
        }

        public IFileHistorySerializer FileHistorySerializer { get; }

        public ILogParser<HttpdLogEntry> CreateParser()
        {
			// Each call builds a new parser and its own entry-parser factory around the stored
			// agent key, server info and URL parser.
			return new HttpdLogParser(new HttpdLogEntryParserFactory(_agentKey, _logger), _serverInfo, _urlParser);
        }

        public IEnumerable<HttpdLogEntryBatch> CreateBatches(IEnumerable<HttpdLogEntry> messages)
        {
            // All messages go into one batch stamped with this agent's key, and an empty sequence
            // still yields one batch.
            return new[] { new HttpdLogEntryBatch(_agentKey, messages) };
        }

        public void Dispose()
        {
            FileHistorySerializer.Dispose();
        }
    }
}
