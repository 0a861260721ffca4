using System;

namespace Seldavex.PowerTools.Server.Common.Messaging.Master
{
    /// <summary>
    /// Asks the master to remove the agent with <see cref="AgentKey"/>.
    /// </summary>
    public class DeregisterAgentRequest
    {
        public DeregisterAgentRequest()
        {
        }

        public DeregisterAgentRequest(Guid agentKey)
        {
            AgentKey = agentKey;
        }

        public Guid AgentKey { get; set; }
    }

    public class DeregisterAgentResponse
    {
        public bool Success { get; set; }

        public string ErrorMessage { get; set; }
    }
}
