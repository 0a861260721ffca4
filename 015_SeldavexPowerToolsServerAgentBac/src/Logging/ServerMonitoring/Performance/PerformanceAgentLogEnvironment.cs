using System;
using System.Collections.Generic;
using System.IO.Abstractions;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Server.Agent.Background.Performance;
using Seldavex.PowerTools.Server.Agent.Configuration;
using Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring;
using Seldavex.PowerTools.Server.Agent.LogMonitoring;
using Seldavex.PowerTools.Server.Agent.LogTracking;
using Seldavex.PowerTools.Server.Common.LogMonitoring;
using Seldavex.PowerTools.Server.Common.Messaging.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Agent.Background.Logging.ServerMonitoring.Performance
{
    /// <summary>
    /// The agent's own performance logs.
    /// </summary>
    public interface IPerformanceAgentLogEnvironment : IAgentLogEnvironment<PerformanceLogMessage, PerformanceLogMessageBatch>
    {
    }

    /// <summary>
    /// Reads the performance log files the performance sink writes (<c>*.log</c> in its folder).
    /// </summary>
    public class PerformanceAgentLogEnvironment : IPerformanceAgentLogEnvironment
    {
        private readonly ILogger _logger;
        private readonly Guid _agentKey;

        public virtual string TrackingFileKey { get; } = "performance";

        public List<ILogFileFinder> LogFileFinders { get; } = new List<ILogFileFinder>();

        /// <summary>The log generator enum names no performance log; these logs are the agent's own.</summary>
        public LogGenerator LogGenerator { get; } = LogGenerator.Unknown;

        public PerformanceAgentLogEnvironment(
            IAgentSettings settings,
            IFileSystem fileSystem,
            ILogger logger,
            IFileHistorySerializerFactory serializerFactory,
            IPerformanceLogSink sink)
        {
            Guard.AgainstNull(settings, nameof(settings));
            Guard.AgainstNull(sink, nameof(sink));
            _logger = Guard.AgainstNull(logger, nameof(logger));
            _agentKey = settings.AgentKey;

            LogFileFinders.Add(new DirectoryLogFileFinder(sink.Directory, LogGenerator, null, Guard.AgainstNull(fileSystem, nameof(fileSystem)), _logger, "*.log"));
            FileHistorySerializer = Guard.AgainstNull(serializerFactory, nameof(serializerFactory)).Create(TrackingFileKey);
        }

        public IFileHistorySerializer FileHistorySerializer { get; }

        public ILogParser<PerformanceLogMessage> CreateParser()
        {
            return new PerformanceMonitorLogParser(_agentKey, _logger);
        }

        public IEnumerable<PerformanceLogMessageBatch> CreateBatches(IEnumerable<PerformanceLogMessage> messages)
        {
            return new[] { new PerformanceLogMessageBatch(_agentKey, messages) };
        }

        public void Dispose()
        {
            FileHistorySerializer.Dispose();
        }
    }
}
