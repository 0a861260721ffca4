/*
 * Consumer definition that binds AgentStatusChangeConsumer to StatusChangeConsumerDefinition,
 * forwarding the service provider unchanged to the base constructor.
 */
using System;
using Seldavex.PowerTools.Server.Common.Processing.StatusChanges;

namespace Seldavex.PowerTools.Server.Agent.Background.Tasks;

public class AgentStatusChangeConsumerDefinition : StatusChangeConsumerDefinition<AgentStatusChangeConsumer>
{
    public AgentStatusChangeConsumerDefinition(IServiceProvider serviceProvider) : base(serviceProvider) { }
}
