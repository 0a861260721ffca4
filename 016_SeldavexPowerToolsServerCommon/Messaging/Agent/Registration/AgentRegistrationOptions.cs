using System;
using System.Collections.Generic;
using Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Server.Common.Messaging.Agent.Registration
{
    /// <summary>
    /// An agent's request to be registered with the master: who it is, and the server node it watches.
    /// </summary>
    public class AgentRegistrationOptions
    {
        public string MasterUrl { get; set; }

        public Guid AgentKey { get; set; }

        public string GatewayUrl { get; set; }

        public string Name { get; set; }

        public MessageQueueClientConfigurationModel MessageQueue { get; set; }

        public AgentRegistrationEnvironment Environment { get; set; }

        public AgentRegistrationServerBase Server { get; set; }
    }
}
