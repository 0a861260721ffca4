using System;

namespace Seldavex.PowerTools.Server.Common.Messaging.Agent.Registration
{
    /// <summary>
    /// Tells the master that the agent with <see cref="AgentKey"/> now connects as <see cref="Username"/>.
    /// </summary>
    public class AgentMessageQueueCredentialsUpdateRequest
    {
        public Guid AgentKey { get; set; }

        public string Username { get; set; }
    }
}
