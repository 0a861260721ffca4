using System;
using System.IO.Abstractions;
using System.Threading;
using System.Threading.Tasks;
using MassTransit;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Configuration;
using Seldavex.PowerTools.Server.Common.Messaging.RequestResponse.Models;

namespace Seldavex.PowerTools.Server.Common.Messaging.Agent.Registration
{
    /// <summary>
    /// Starts a bus of its own on the given configuration for each request, and stops it once answered.
    /// </summary>
    public class AgentRegistrationMessageQueueClient : IAgentRegistrationMessageQueueClient
    {
        private readonly IFileSystem _fileSystem;
        private readonly ILoggerFactory _loggerFactory;

        public AgentRegistrationMessageQueueClient(IFileSystem fileSystem, ILoggerFactory loggerFactory)
        {
            _fileSystem = fileSystem;
            _loggerFactory = loggerFactory;
        }

        public Task<AgentRegistrationResponse> SendAgentRegistrationMessageAsync(MessageQueueClientConfiguration mqConfig, AgentRegistrationOptions options,
            TimeSpan timeout, CancellationToken cancel)
        {
            Guard.AgainstNull(options, nameof(options));
            return RequestAsync<AgentRegistrationOptions, AgentRegistrationResponse>(mqConfig, options, timeout, cancel);
        }

        public Task<AgentMessageQueueCredentialsUpdateResponse> SendAgentMessageQueueCredentialsUpdate(Guid agentKey, MessageQueueClientConfiguration mqConfig,
            TimeSpan timeout, CancellationToken cancel)
        {
            Guard.AgainstNull(mqConfig, nameof(mqConfig));
            var request = new AgentMessageQueueCredentialsUpdateRequest { AgentKey = agentKey, Username = mqConfig.Username };
            return RequestAsync<AgentMessageQueueCredentialsUpdateRequest, AgentMessageQueueCredentialsUpdateResponse>(mqConfig, request, timeout, cancel);
        }

        private async Task<TResponse> RequestAsync<TRequest, TResponse>(MessageQueueClientConfiguration mqConfig, TRequest request, TimeSpan timeout, CancellationToken cancel)
            where TRequest : class
            where TResponse : class
        {
            Guard.AgainstNull(mqConfig, nameof(mqConfig));

            var bus = Bus.Factory.CreateUsingRabbitMq(configurator =>
            {
                configurator.SetBusName();
                configurator.ConfigureHost(mqConfig, _fileSystem, _loggerFactory);
                configurator.SetJsonConverters();
            });
            await bus.StartAsync(cancel).ConfigureAwait(false);
            try
            {
                return await new MessageQueueClient(bus, _loggerFactory?.CreateLogger<MessageQueueClient>())
                    .GetResponseAsync<TRequest, TResponse>(request, timeout, cancel).ConfigureAwait(false);
            }
            finally
            {
                await bus.StopAsync(CancellationToken.None).ConfigureAwait(false);
            }
        }
    }
}
