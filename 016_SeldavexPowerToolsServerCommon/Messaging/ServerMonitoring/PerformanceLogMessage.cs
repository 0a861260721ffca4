using System;
using System.Collections.Generic;
using Seldavex.PowerTools.Server.Common.LogMonitoring;

namespace Seldavex.PowerTools.Server.Common.Messaging.ServerMonitoring
{
    /// <summary>
    /// A line of the agent's own performance log.
    /// </summary>
    public class PerformanceLogMessage : LogMessage
    {
        public PerformanceLogMessage()
        {
        }

        public PerformanceLogMessage(Guid agentKey, ILogSource source) : base(agentKey, source)
        {
        }
    }

    public class PerformanceLogMessageBatch : LogMessageBatch<PerformanceLogMessage>
    {
        public PerformanceLogMessageBatch()
        {
        }

        public PerformanceLogMessageBatch(Guid agentKey, IEnumerable<PerformanceLogMessage> messages) : base(agentKey, messages)
        {
        }
    }
}
