using System;

namespace Seldavex.PowerTools.Server.Common.LogMonitoring
{
    public abstract class LogMessage : ILogMessage
    {
        protected LogMessage()
        {
        }

        protected LogMessage(Guid agentKey, ILogSource source)
        {
            AgentKey = agentKey;
            Source = source;
        }

        public Guid AgentKey { get; set; }

        public ILogSource Source { get; set; }

        public DateTime TimestampUtc { get; set; }

        public string Severity { get; set; }

        public string Message { get; set; }

        public string Raw { get; set; }

        public virtual void AddTimestampOffset(TimeSpan offset)
        {
            TimestampUtc = TimestampUtc.Add(offset);
        }
    }
}
