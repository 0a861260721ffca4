using System;
using System.Threading.Tasks;
using MassTransit;
using Microsoft.Extensions.DependencyInjection;
using Seldavex.PowerTools.Server.Common.Messaging.Director;

namespace Seldavex.PowerTools.Server.Common.Processing.StatusChanges
{
    /// <summary>
    /// Puts every status the central server publishes into the process's <see cref="IPowerToolsServerStatusCache"/>.
    /// </summary>
    public abstract class StatusChangeConsumer : IConsumer<PowerToolsServerStatusInfo>
    {
        private readonly IServiceProvider _serviceProvider;

        protected StatusChangeConsumer(IServiceProvider serviceProvider)
        {
            _serviceProvider = serviceProvider ?? throw new ArgumentNullException(nameof(serviceProvider));
        }

        public Task Consume(ConsumeContext<PowerToolsServerStatusInfo> context)
        {
            _serviceProvider.GetRequiredService<IPowerToolsServerStatusCache>().SetStatus(context.Message);
            return Task.CompletedTask;
        }
    }
}
