using System;
using Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Server.Common.Messaging.ServerMonitoring
{
    /// <summary>
    /// The hardware and operating system of an agent's node.
    /// </summary>
    public class SystemSpecsMessage
    {
        public SystemSpecsMessage()
        {
        }

        public SystemSpecsMessage(Guid agentKey, SystemSpecs systemSpecs)
        {
            AgentKey = agentKey;
            SystemSpecs = systemSpecs;
        }

        public Guid AgentKey { get; set; }

        public SystemSpecs SystemSpecs { get; set; }
    }
}
