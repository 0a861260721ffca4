using System;
using System.Collections.Generic;

namespace Seldavex.PowerTools.Server.Common.LogMonitoring
{
    /// <summary>
    /// Log entries of one agent sent as one message.
    /// </summary>
    public interface ILogMessageBatch<TLogMessage> where TLogMessage : ILogMessage
    {
        Guid AgentKey { get; }

        List<TLogMessage> Messages { get; }
    }

    public abstract class LogMessageBatch<TLogMessage> : ILogMessageBatch<TLogMessage> where TLogMessage : ILogMessage
    {
        protected LogMessageBatch()
        {
        }

        protected LogMessageBatch(Guid agentKey, IEnumerable<TLogMessage> messages)
        {
            AgentKey = agentKey;
            Messages = new List<TLogMessage>(Guard.AgainstNull(messages, nameof(messages)));
        }

        public Guid AgentKey { get; set; }

        public List<TLogMessage> Messages { get; set; } = new List<TLogMessage>();
    }
}
