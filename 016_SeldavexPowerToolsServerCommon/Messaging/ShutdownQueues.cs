using System;

namespace Seldavex.PowerTools.Server.Common.Messaging
{
    /// <summary>
    /// Names of the exchanges shutdown messages are sent to.
    /// </summary>
    public static class ShutdownQueues
    {
        private const string AGENT_SHUTDOWN_EXCHANGE_PREFIX = "pts-agent-shutdown-";

        /// <summary>
        /// The exchange that shuts down the processes of one agent; each process listens with its own queue key as routing key.
        /// </summary>
        public static string BuildAgentShutdownExchangeName(Guid agentKey) => AGENT_SHUTDOWN_EXCHANGE_PREFIX + agentKey.ToString("N");
    }

    /// <summary>
    /// Asks the process listening on the exchange with the routing key it was sent with to stop.
    /// </summary>
    public class ShutdownMessage
    {
    }
}
