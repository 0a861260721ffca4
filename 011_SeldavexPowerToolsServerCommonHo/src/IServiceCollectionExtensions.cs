/*
 * Registers a MassTransit message bus over RabbitMQ in a service collection, together with a
 * singleton IMessageQueueClient. Endpoint names follow MassTransit's default formatter. The
 * RabbitMQ host is set up from the queue configuration, the file system and the logger factory,
 * and receive endpoints come from whatever consumers are registered with MassTransit. Only
 * services and mqConfig are checked for null. The file system and logger factory are passed
 * through as given.
 */
using System.IO.Abstractions;
using MassTransit;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Configuration;
using Seldavex.PowerTools.Server.Common.Messaging;

namespace Seldavex.PowerTools.Server.Common.Host
{
    public static class IServiceCollectionExtensions
    {
            public static IServiceCollection AddHostMessageQueue(this IServiceCollection services, MessageQueueClientConfiguration mqConfig, IFileSystem fileSystem, ILoggerFactory loggerFactory)
            {
                Guard.AgainstNull(services, nameof(services));
                Guard.AgainstNull(mqConfig, nameof(mqConfig));
                services.AddMassTransit(busConfigurator =>
                {
                    busConfigurator.SetEndpointNameFormatter(DefaultEndpointNameFormatter.Instance);
                    // The bus name and JSON converters are set in this callback along with the
                    // host, which runs when MassTransit builds the bus.
                    busConfigurator.UsingRabbitMq((rabbitContext, rabbitConfigurator) =>
                    {
                        rabbitConfigurator.SetBusName();
                        rabbitConfigurator.ConfigureHost(mqConfig, fileSystem, loggerFactory);
                        rabbitConfigurator.SetJsonConverters();
                        // Must come after the host setup, because endpoints are created on the
                        // configured host.
                        rabbitConfigurator.ConfigureEndpoints(rabbitContext);
                    });
                });
                services.AddSingleton<IMessageQueueClient, MessageQueueClient>();
                return services;
            }
    }
}
