using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.IO.Abstractions;
using System.Linq;
using Seldavex.PowerTools.Server.Common.LogMonitoring;
using Seldavex.PowerTools.Server.Common.LogMonitoring.ApplicationServer;
using Seldavex.PowerTools.Server.Agent.LogMonitoring;
using Seldavex.PowerTools.Server.Agent.LogMonitoring.ServerMonitoring;
using Seldavex.PowerTools.Server.Agent.Configuration;
using Seldavex.PowerTools.Server.Agent.LogTracking;
using TableauRequest = Seldavex.PowerTools.Server.Common.LogMonitoring.ApplicationServer.UserRequestEntry;
using TableauRequestBatch = Seldavex.PowerTools.Server.Common.LogMonitoring.ApplicationServer.UserRequestEntryBatch;

namespace Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.ApplicationServer
{
    /// <summary>
    /// Log environment for application server user request logs: finds the log files, parses them
    /// into user request entries, keeps the newest entry per request and sends them as one batch.
    /// </summary>
    public class TableauApplicationServerAgentLogEnvironment : ITableauApplicationServerAgentLogEnvironment
    {
        private readonly ITableauAgentServerInfo _serverInfo;
        private readonly Guid _agentKey;
        private readonly IFileSystem _fileSystem;
        private readonly ILogger _logger;

        /// <summary>
        /// Gets the type of logs parsed by this log environment.
        /// </summary>
        public LogGenerator LogGenerator { get; } = LogGenerator.ApplicationServerUserRequest;

        public TableauApplicationServerAgentLogEnvironment(
            ITableauAgentServerInfo serverInfo, 
            IAgentSettings settings,
            IFileSystem fileSystem,
            ILogger logger,
            IFileHistorySerializerFactory serializerFactory)
        {
            // settings is only read for its AgentKey, so it is checked first but not stored.
            Guard.AgainstNull(settings, nameof(settings));

            _serverInfo = Guard.AgainstNull(serverInfo, nameof(serverInfo));
            _agentKey = settings.AgentKey;
            _fileSystem = Guard.AgainstNull(fileSystem, nameof(fileSystem));
            _logger = Guard.AgainstNull(logger, nameof(logger));
            
            // The splitter needs the guarded fields, so it must run after they are assigned.
            var splitter = new VizportalLogSplitter(_serverInfo, _fileSystem, _logger);

            LogFileFinders = splitter.SplitLogs(null);

            // The history serializer is created under the fixed name "appserv"; changing that name
            // would likely stop the agent from finding the file history it saved before.
            FileHistorySerializer = Guard.AgainstNull(serializerFactory, nameof(serializerFactory)).Create("appserv");
        }

        public IFileHistorySerializer FileHistorySerializer { get; }

        public List<ILogFileFinder> LogFileFinders { get; }
        
        /// <summary>
        /// Creates a new log parser for the log environment.
        /// </summary>
        /// <returns>The new parser.</returns>
        public ILogParser<TableauRequest> CreateParser()
        {
            return new VizportalLogParser(_serverInfo, _agentKey, _logger);
        }

        /// <summary>
        /// Performs any final filtering on the collected messages before sending to the master.
        /// </summary>
        /// <param name="messages"><see cref="IEnumerable{TableauRequest}"/> containing the parsed messages to be filtered.</param>
        /// <returns>An <see cref="IEnumerable{TableauRequest}"/> containing the filtered messages.</returns>
        public IEnumerable<TableauRequest> Filter(IEnumerable<TableauRequest> messages)
        {
            Guard.AgainstNull(messages, nameof(messages));


            // Keeps one entry per TableauRequestId, the one with the latest TimestampUtc. If two
            // entries share that timestamp, the first one in input order wins. For example, three
            // lines for request "abc" at 10:00, 10:05 and 10:02 reduce to the 10:05 entry.
            return messages.GroupBy(m => m.TableauRequestId).Select(m => m.OrderByDescending(x => x.TimestampUtc).First());
        }

        /// <summary>
        /// Creates a new log entry batch for the specified messages.  In certain environments, the
        /// collected messages may be split into multiple batches prior to sending to the master.
        /// </summary>
        /// <param name="messages"><see cref="IEnumerable{TableauRequest}"/> containing the parsed messages to be batched.</param>
        /// <returns>An <see cref="IEnumerable{TableauRequestBatch}"/> containing the batches.</returns>
        public IEnumerable<TableauRequestBatch> CreateBatches(IEnumerable<TableauRequest> messages)
        {
            // Every message goes into a single batch, however many there are; an empty input still
            // yields one empty batch.
            return new[] { new TableauRequestBatch(_agentKey, messages) };
        }

        public void Dispose()
        {
            // The environment owns the serializer it created, so it disposes it here.
            FileHistorySerializer.Dispose();
        }
    }
}
