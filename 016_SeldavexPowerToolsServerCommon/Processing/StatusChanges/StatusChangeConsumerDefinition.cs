using System;
using MassTransit;

namespace Seldavex.PowerTools.Server.Common.Processing.StatusChanges
{
    /// <summary>
    /// Gives each process a queue of its own for status changes, removed when the process disconnects, so every process
    /// receives every published status.
    /// </summary>
    public abstract class StatusChangeConsumerDefinition<TConsumer> : ConsumerDefinition<TConsumer>
        where TConsumer : StatusChangeConsumer
    {
        protected StatusChangeConsumerDefinition(IServiceProvider serviceProvider)
        {
            ServiceProvider = serviceProvider;
            Endpoint(endpoint =>
            {
                endpoint.InstanceId = Guid.NewGuid().ToString("N");
                endpoint.Temporary = true;
            });
        }

        protected IServiceProvider ServiceProvider { get; }
    }
}
