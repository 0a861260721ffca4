using System;
using Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Server.Common.Messaging.ServerMonitoring
{
    public enum SeldavexProcessEventType
    {
        /// <summary>
        /// Found running when the agent took its first inventory.
        /// </summary>
        ProcessStarted = 0,

        /// <summary>
        /// Started while the agent watched.
        /// </summary>
        Started,

        Stopped,
    }

    /// <summary>
    /// A server process on an agent's node started or stopped.
    /// </summary>
    public class SeldavexProcessMessage
    {
        public SeldavexProcessMessage()
        {
        }

        public SeldavexProcessMessage(Guid agentKey, SeldavexProcessDetails processDetails, SeldavexProcessEventType eventType)
        {
            AgentKey = agentKey;
            ProcessDetails = processDetails;
            EventType = eventType;
        }

        public Guid AgentKey { get; set; }

        public SeldavexProcessDetails ProcessDetails { get; set; }

        public SeldavexProcessEventType EventType { get; set; }
    }
}
