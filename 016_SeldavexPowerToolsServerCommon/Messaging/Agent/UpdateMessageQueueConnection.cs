using System;
using Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Server.Common.Messaging.Agent
{
    /// <summary>
    /// Asks the agent with <see cref="AgentKey"/> to switch to another message queue connection.
    /// </summary>
    public class UpdateMessageQueueConnectionRequest
    {
        public Guid AgentKey { get; set; }

        public MessageQueueClientConfigurationModel MessageQueue { get; set; }
    }

    public class UpdateMessageQueueConnectionResponse
    {
        public UpdateMessageQueueConnectionResponse()
        {
        }

        public UpdateMessageQueueConnectionResponse(bool success)
        {
            Success = success;
        }

        /// <summary>
        /// Whether the agent could connect with the new settings (and so switched to them).
        /// </summary>
        public bool Success { get; set; }
    }
}
