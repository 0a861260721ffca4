using System;

namespace Seldavex.PowerTools.Server.Common.Messaging.Agent
{
    /// <summary>
    /// Asks the master to update the agent's message queue connection (e.g. to enable TLS).
    /// </summary>
    public class AgentMessageQueueUpdateRequest
    {
        public AgentMessageQueueUpdateRequest()
        {
        }

        public AgentMessageQueueUpdateRequest(Guid agentKey)
        {
            AgentKey = agentKey;
        }

        public Guid AgentKey { get; set; }
    }
}
