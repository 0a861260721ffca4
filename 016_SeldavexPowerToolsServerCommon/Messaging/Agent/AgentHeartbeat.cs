using System;

namespace Seldavex.PowerTools.Server.Common.Messaging.Agent
{
    /// <summary>
    /// Published by an agent at intervals to say it is alive, and which build it runs.
    /// </summary>
    public class AgentHeartbeat
    {
        public Guid AgentKey { get; set; }

        public DateTime TimestampUtc { get; set; }

        public string AgentBuildVersion { get; set; }

        public string AgentProductVersion { get; set; }

        public string AgentInfoVersion { get; set; }

        public static AgentHeartbeat ForAgentKey(Guid agentKey, IClock clock)
        {
            Guard.AgainstNull(clock, nameof(clock));
            return new AgentHeartbeat { AgentKey = agentKey, TimestampUtc = clock.UtcNow };
        }
    }
}
