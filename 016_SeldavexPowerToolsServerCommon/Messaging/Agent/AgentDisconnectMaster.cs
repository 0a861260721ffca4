using System;

namespace Seldavex.PowerTools.Server.Common.Messaging.Agent
{
    /// <summary>
    /// Asks the agent with <see cref="AgentKey"/> to forget its master and message queue connection.
    /// </summary>
    public class AgentDisconnectMasterRequest
    {
        public Guid AgentKey { get; set; }
    }

    public class AgentDisconnectMasterResponse
    {
    }
}
