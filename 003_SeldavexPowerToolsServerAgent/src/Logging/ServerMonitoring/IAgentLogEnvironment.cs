/*
 * Describes one log source for the agent: which generator it belongs to, where its files are
 * found, how reading progress is persisted, and how messages are parsed, filtered and grouped into
 * batches; implementations are disposable.
 */
using System;
using System.Collections.Generic;
using Seldavex.PowerTools.Server.Agent.LogMonitoring;
using Seldavex.PowerTools.Server.Agent.LogTracking;
using Seldavex.PowerTools.Server.Common.LogMonitoring;

namespace Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring
{
    public interface IAgentLogEnvironment<TLogMessage, TLogMessageBatch> : IDisposable where TLogMessage : ILogMessage
                                                                                       where TLogMessageBatch : ILogMessageBatch<TLogMessage>
    {
        LogGenerator LogGenerator { get; }

        ILogParser<TLogMessage> CreateParser();

        List<ILogFileFinder> LogFileFinders { get; }

        IFileHistorySerializer FileHistorySerializer { get; }

        IEnumerable<TLogMessageBatch> CreateBatches(IEnumerable<TLogMessage> messages);

        /// <summary>
        /// The default returns every message unchanged; implementers override it to drop or alter
        /// messages.
        /// </summary>
        IEnumerable<TLogMessage> Filter(IEnumerable<TLogMessage> messages) => messages;
    }
}
