using System;
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Versioning;

namespace Seldavex.PowerTools.Server.Common.Messaging.ServerMonitoring
{
    /// <summary>
    /// The server version and the server processes configured on an agent's node.
    /// </summary>
    public class NodeConfigurationUpdateMessage
    {
        public NodeConfigurationUpdateMessage()
        {
        }

        public NodeConfigurationUpdateMessage(Guid agentKey, TableauProductVersion seldavexVersion, IEnumerable<SeldavexProcessKey> nodeProcesses)
        {
            AgentKey = agentKey;
            SeldavexVersion = seldavexVersion;
            NodeProcesses = nodeProcesses?.ToList() ?? new List<SeldavexProcessKey>();
        }

        public Guid AgentKey { get; set; }

        public TableauProductVersion SeldavexVersion { get; set; }

        public List<SeldavexProcessKey> NodeProcesses { get; set; } = new List<SeldavexProcessKey>();
    }

    public class NodeConfigurationUpdateResponse
    {
    }
}
