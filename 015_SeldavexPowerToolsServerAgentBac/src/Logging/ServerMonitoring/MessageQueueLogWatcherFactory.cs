/*
 * Builds the log watchers for one log environment, with one watcher for each file finder the
 * environment lists. All watchers built in one call share a single router. That router is handed
 * the message queue client, the task delayer, and the environment's batch creator and filter. The
 * constructor keeps the shared services, and Create wires them together for each environment it is
 * given. The returned list is fully built before it is returned, so every call yields fresh
 * watcher instances.
 */
using System.Collections.Immutable;
using System.Linq;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Server.Agent.Configuration;
using Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring;
using Seldavex.PowerTools.Server.Agent.LogMonitoring;
using Seldavex.PowerTools.Server.Agent.LogTracking;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Diagnostics;
using Seldavex.PowerTools.Server.Common.LogMonitoring;
using Seldavex.PowerTools.Server.Common.Messaging;

namespace Seldavex.PowerTools.Server.Agent.Background.Logging.ServerMonitoring
{
    public class MessageQueueLogWatcherFactory
    {
        private readonly ILogReader _logReader;
        private readonly IAgentSettings _agentSettings;
        private readonly Microsoft.Extensions.Logging.ILoggerFactory _loggerFactory;
        private readonly IMetricsLogger _metricsLogger;
        private readonly IMessageQueueClient _messageQueue;
        private readonly IPowerToolsAgentStatusCache _statusCache;
        private readonly ITaskDelayer _taskDelayer;

        /// <summary>
        /// Each of the seven dependencies passes through Guard.AgainstNull and is kept for every
        /// later Create call; nothing is created here.
        /// </summary>
        public MessageQueueLogWatcherFactory(
            IAgentSettings agentSettings,
            IMessageQueueClient messageQueue,
            ILogReader logReader,
            Microsoft.Extensions.Logging.ILoggerFactory loggerFactory,
            IMetricsLogger metricsLogger,
            IPowerToolsAgentStatusCache statusCache,
            ITaskDelayer taskDelayer)
        {
            _agentSettings = Guard.AgainstNull(agentSettings, nameof(agentSettings));
            _messageQueue = Guard.AgainstNull(messageQueue, nameof(messageQueue));
            _logReader = Guard.AgainstNull(logReader, nameof(logReader));
            _loggerFactory = Guard.AgainstNull(loggerFactory, nameof(loggerFactory));
            _metricsLogger = Guard.AgainstNull(metricsLogger, nameof(metricsLogger));
            _statusCache = Guard.AgainstNull(statusCache, nameof(statusCache));
            _taskDelayer = Guard.AgainstNull(taskDelayer, nameof(taskDelayer));
        }

        /// <summary>
        /// Returns one watcher per entry in environment.LogFileFinders, so an environment with no
        /// finders yields an empty list.
        /// </summary>
        public IImmutableList<ILogWatcher> Create<TLogMessage, TLogMessageBatch>(
            IAgentLogEnvironment<TLogMessage, TLogMessageBatch> environment)
            where TLogMessage : class, ILogMessage
            where TLogMessageBatch : class, ILogMessageBatch<TLogMessage>
        {
            Guard.AgainstNull(environment, nameof(environment));

            // Built once per call and passed to every watcher below, so all files of this
            // environment feed the same router.
            var mqRouter = new MessageQueueLogRouter<TLogMessage, TLogMessageBatch>(
                _messageQueue, _taskDelayer,
                _loggerFactory.CreateLogger<MessageQueueLogRouter<TLogMessage, TLogMessageBatch>>(), environment.CreateBatches,
                environment.Filter);

            // Select is lazy; the ToImmutableArray call at the end runs it once, so each finder is
            // visited exactly once per call.
            return environment
                .LogFileFinders
                .Select(finder =>
                {
                    // Unlike the router, the tracker and the parser are made inside the lambda, so
                    // each finder's watcher keeps its own file-tracking state; CleanupWaitTime
                    // comes from the background log tracking settings.
                    var logFileTracker = new LogFileTracker(
                        _logReader,
                        environment.FileHistorySerializer,
                        _agentSettings.Background.LogTracking.CleanupWaitTime,
                        _loggerFactory);

                    return new LogWatcher<TLogMessage>(
                        environment.CreateParser(),
                        mqRouter,
                        finder,
                        _logReader,
                        _loggerFactory.CreateLogger<LogWatcher<TLogMessage>>(),
                        _metricsLogger,
                        logFileTracker,
                        _agentSettings,
                        _statusCache);
                })
                .ToImmutableArray<ILogWatcher>();
        }
    }
}
