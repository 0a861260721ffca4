/*
 * Describes where backgrounder logs come from and how they are parsed and batched for one agent.
 * The constructor does all the setup. It keeps the server info, agent key, file system and logger,
 * asks a BackgrounderLogSplitter for the log file finders, and creates the file history serializer
 * under the tracking key. After that, CreateParser and CreateBatches only read that stored state,
 * and Dispose releases the serializer.
 */
using System;
using System.Collections.Generic;
using System.IO.Abstractions;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Server.Agent.Configuration;
using Seldavex.PowerTools.Server.Agent.LogMonitoring;
using Seldavex.PowerTools.Server.Agent.LogMonitoring.ServerMonitoring;
using Seldavex.PowerTools.Server.Agent.LogTracking;
using Seldavex.PowerTools.Server.Common.LogMonitoring;
using Seldavex.PowerTools.Server.Common.Messaging.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.Backgrounder
{
    public class BackgrounderAgentLogEnvironment : IBackgrounderAgentLogEnvironment
    {
        #region Constructors

        public BackgrounderAgentLogEnvironment(
            ITableauAgentServerInfo serverInfo,
            IAgentSettings settings,
            IFileSystem fileSystem,
            ILogger logger,
            IFileHistorySerializerFactory serializerFactory)
        {
            // The result of this call is discarded; the only value kept from settings is AgentKey,
            // read a few lines below.
            settings.AgainstNull(nameof(settings));

            this._serverInfo = serverInfo.AgainstNull(nameof(serverInfo));

            this._agentKey = settings.AgentKey;
            this._fileSystem = fileSystem.AgainstNull(nameof(fileSystem));
            this._logger = logger.AgainstNull(nameof(logger));

            // The splitter is used once, here; only the finders it returns are kept.
            var logSplitter = new BackgrounderLogSplitter(this._serverInfo, this._fileSystem, this._logger);

            this.LogFileFinders = logSplitter.SplitLogs();
            // Runs after the finders are built and reads the virtual TrackingFileKey, so an
            // override of that property changes the key the file history is stored under.
            this.FileHistorySerializer = serializerFactory.AgainstNull(nameof(serializerFactory)).Create(this.TrackingFileKey);
        }

        #endregion

        private readonly ITableauAgentServerInfo _serverInfo;

        private readonly Guid _agentKey;

        private readonly IFileSystem _fileSystem;
        private readonly ILogger _logger;

        #region Properties

        public virtual string TrackingFileKey { get; } = "backgrounder";

        public IFileHistorySerializer FileHistorySerializer { get; }

        #endregion

        #region IAgentLogEnvironment

        public List<ILogFileFinder> LogFileFinders { get; }
        public LogGenerator LogGenerator { get; } = LogGenerator.Backgrounder;

        public ILogParser<BackgroundJobLogMessage> CreateParser()
        {
            return BackgrounderLogParserFactory.GetParser(this._serverInfo, this._agentKey, this._logger);
        }

        /// <summary>
        /// All messages go into a single batch tagged with this agent's key, so the result always
        /// has exactly one element, even when messages is empty.
        /// </summary>
        public IEnumerable<BackgroundJobLogMessageBatch> CreateBatches(IEnumerable<BackgroundJobLogMessage> messages)
        {
            return new[]
            {
                new BackgroundJobLogMessageBatch(this._agentKey, messages)
            };
        }

        #endregion

        #region Implementation of IDisposable

        /// <summary>
        /// Only the serializer is disposed; the finders and the logger are left as they are.
        /// </summary>
        public void Dispose()
        {
            this.FileHistorySerializer.Dispose();
        }

        #endregion
    }
}
