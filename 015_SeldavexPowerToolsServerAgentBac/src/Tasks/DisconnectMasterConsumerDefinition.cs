/*
 * Consumer registration for DisconnectMasterConsumer. Messages are taken singly, batch consumption
 * is not exclusive, a single active consumer is requested and delivery is not delayed.
 */
using System;
using Seldavex.PowerTools.Server.Common.Messaging;
using Seldavex.PowerTools.Server.Common.Messaging.Agent;
using Seldavex.PowerTools.Server.Configuration;

namespace Seldavex.PowerTools.Server.Agent.Background.Tasks
{
    public class DisconnectMasterConsumerDefinition : MessageConsumerDefinition<DisconnectMasterConsumer, AgentDisconnectMasterRequest>
    {
        public DisconnectMasterConsumerDefinition(IServiceProvider serviceProvider)
            : base(serviceProvider, RmtBatchOptions.Single, hasExclusiveBatchConsumption: false, singleActiveConsumer: true, isDelayed: false) { }
    }
}
