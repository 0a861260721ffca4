/*
 * Message consumer that pairs IDisconnectMasterProcessor with AgentDisconnectMasterRequest in the
 * generic MessageConsumer base; it adds no logic of its own.
 */
using System;
using Seldavex.PowerTools.Server.Common.Messaging;
using Seldavex.PowerTools.Server.Common.Messaging.Agent;

namespace Seldavex.PowerTools.Server.Agent.Background.Tasks
{
    public class
        DisconnectMasterConsumer : MessageConsumer<IDisconnectMasterProcessor, AgentDisconnectMasterRequest>
    {
        public DisconnectMasterConsumer(IServiceProvider serviceProvider) : base(serviceProvider)
        {
        }
    }
}
