using System;
using System.IO.Abstractions;
using System.Reflection;
using MassTransit;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Configuration;

namespace Seldavex.PowerTools.Server.Common.Messaging
{
    public static class IServiceCollectionExtensions
    {
        /// <summary>
        /// Registers the MassTransit bus over the RabbitMQ broker <paramref name="mqConfig"/> names, with the consumers (and their
        /// definitions) of the application's entry assembly, plus the <see cref="IMessageQueueClient"/> and the
        /// <see cref="IMessageQueueConnectionTester"/>. <paramref name="configureBus"/> adds to the bus configuration, e.g. filters
        /// and extra receive endpoints. Throws when the configuration lacks what its authentication needs.
        /// </summary>
        public static IServiceCollection AddMessageQueue(this IServiceCollection services, MessageQueueClientConfiguration mqConfig,
            IMessageQueueAuthenticationValidator authenticationValidator, IFileSystem fileSystem, ILoggerFactory loggerFactory,
            Action<IRabbitMqBusFactoryConfigurator, IBusRegistrationContext, MessageQueueClientConfiguration> configureBus = null)
        {
            Guard.AgainstNull(services, nameof(services));
            Guard.AgainstNull(mqConfig, nameof(mqConfig));
            Guard.AgainstNull(authenticationValidator, nameof(authenticationValidator));

            authenticationValidator.Validate(mqConfig, fileSystem);

            services.AddMassTransit(busConfigurator =>
            {
                busConfigurator.SetEndpointNameFormatter(DefaultEndpointNameFormatter.Instance);
                var entryAssembly = Assembly.GetEntryAssembly();
                if (entryAssembly != null)
                {
                    busConfigurator.AddConsumers(entryAssembly);
                }
                busConfigurator.UsingRabbitMq((context, rabbitConfigurator) =>
                {
                    rabbitConfigurator.SetBusName();
                    rabbitConfigurator.ConfigureHost(mqConfig, fileSystem, loggerFactory);
                    rabbitConfigurator.SetJsonConverters();
                    configureBus?.Invoke(rabbitConfigurator, context, mqConfig);
                    rabbitConfigurator.ConfigureEndpoints(context);
                });
            });
            services.AddSingleton<IMessageQueueClient, MessageQueueClient>();
            services.AddSingleton<IMessageQueueConnectionTester>(p => new MessageQueueConnectionTester(fileSystem, loggerFactory));
            return services;
        }
    }
}
