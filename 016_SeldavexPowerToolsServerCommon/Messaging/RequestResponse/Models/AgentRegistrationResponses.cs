namespace Seldavex.PowerTools.Server.Common.Messaging.RequestResponse.Models
{
    /// <summary>
    /// The master's answer to an agent registration.
    /// </summary>
    public class AgentRegistrationResponse : ErrorResponse
    {
        /// <summary>
        /// The id the master gave the agent; zero when it was not registered.
        /// </summary>
        public int RegisteredAgentId { get; set; }
    }

    /// <summary>
    /// The master's answer to an agent's new message queue credentials.
    /// </summary>
    public class AgentMessageQueueCredentialsUpdateResponse : ErrorResponse
    {
    }
}
