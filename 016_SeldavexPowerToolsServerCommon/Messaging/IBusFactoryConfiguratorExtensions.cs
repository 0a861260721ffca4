using System;
using System.Threading;
using MassTransit;
using Microsoft.Extensions.Logging;
using RabbitMQ.Client;

namespace Seldavex.PowerTools.Server.Common.Messaging
{
    public static class IBusFactoryConfiguratorExtensions
    {
        /// <summary>
        /// Listens on a temporary queue bound to the direct exchange <paramref name="exchangeName"/> with routing key
        /// <paramref name="queueKey"/>, and cancels <paramref name="cancelSource"/> when a <see cref="ShutdownMessage"/> arrives.
        /// </summary>
        public static void SetupShutdownHandler(this IRabbitMqBusFactoryConfigurator configurator, string exchangeName, string queueKey,
            CancellationTokenSource cancelSource, ILogger logger)
        {
            Guard.AgainstNull(exchangeName, nameof(exchangeName));
            Guard.AgainstNull(queueKey, nameof(queueKey));
            Guard.AgainstNull(cancelSource, nameof(cancelSource));

            configurator.ReceiveEndpoint($"{exchangeName}_{queueKey}_{Guid.NewGuid():N}", endpoint =>
            {
                endpoint.ConfigureConsumeTopology = false;
                endpoint.AutoDelete = true;
                endpoint.Durable = false;
                endpoint.Bind(exchangeName, binding =>
                {
                    binding.ExchangeType = ExchangeType.Direct;
                    binding.RoutingKey = queueKey;
                });
                endpoint.Handler<ShutdownMessage>(context =>
                {
                    logger?.LogInformation("Shutdown message received on {exchange} ({queueKey}), stopping.", exchangeName, queueKey);
                    cancelSource.Cancel();
                    return System.Threading.Tasks.Task.CompletedTask;
                });
            });
        }
    }
}
