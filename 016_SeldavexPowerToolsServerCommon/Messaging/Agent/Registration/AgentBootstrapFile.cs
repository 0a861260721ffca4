namespace Seldavex.PowerTools.Server.Common.Messaging.Agent.Registration
{
    /// <summary>
    /// What the master hands out for an agent to join one of its environments.
    /// </summary>
    public class AgentBootstrapFile
    {
        public string MasterUrl { get; set; }

        public int EnvironmentId { get; set; }

        public string EnvironmentName { get; set; }

        /// <summary>
        /// The address of the monitored server's gateway.
        /// </summary>
        public string GatewayUrl { get; set; }

        /// <summary>
        /// The one-time token the master exchanges for the agent's message queue credentials.
        /// </summary>
        public string MessageQueueBootstrapToken { get; set; }
    }
}
