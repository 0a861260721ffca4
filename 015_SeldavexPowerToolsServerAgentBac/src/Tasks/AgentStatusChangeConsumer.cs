/*
 * Agent-side status change consumer that adds nothing to StatusChangeConsumer beyond passing the
 * service provider on.
 */
using System;
using Seldavex.PowerTools.Server.Common.Processing.StatusChanges;

namespace Seldavex.PowerTools.Server.Agent.Background.Tasks;

public class AgentStatusChangeConsumer : StatusChangeConsumer
{
    public AgentStatusChangeConsumer(IServiceProvider serviceProvider) : base(serviceProvider)
    {
    }
}
