/*
 * Runs agent-side upgrade steps for a product version. When the version is at or above v2023_1, it
 * asks for message queue TLS by publishing an AgentMessageQueueUpdateRequest carrying the agent
 * key. No request is sent if the setup settings already have TLS on, or if the queue connection is
 * turned off, which is logged. The settings themselves are not changed here; the request is only
 * published.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Server.Agent.Configuration;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Messaging;
using Seldavex.PowerTools.Server.Common.Messaging.Agent;
using Seldavex.PowerTools.Versioning;

namespace Seldavex.PowerTools.Server.Agent.Background.Upgrade
{
    public class AgentUpgrader : IAgentUpgrader
    {
        private readonly ISetupSettings _setupSettings;
        private readonly IServiceProvider _serviceProvider;
        private readonly ILogger<AgentUpgrader> _logger;

        public AgentUpgrader(ISetupSettings setupSettings, IServiceProvider serviceProvider, ILogger<AgentUpgrader> logger)
        {
            _setupSettings = setupSettings;
            _serviceProvider = serviceProvider;
            _logger = logger;
        }

        public Task UpgradeAsync(CancellationToken cancel)
        {
            // The public overload pins the version to a literal, while the internal overload
            // accepts any string. new Version throws for a string it cannot parse, such as one
            // with a single component.
            return UpgradeAsync("2023.3.1", cancel);
        }
        
        internal async Task UpgradeAsync(string productVersion, CancellationToken cancel)
        {
            if (new Version(productVersion) >= TableauProductVersion.v2023_1.GetProductVersionObject())
            {
                await EnableTlsAsync(cancel);
            }
        }

        private async Task EnableTlsAsync(CancellationToken cancel)
        {
            var messageQueueOptions = _setupSettings.MessageQueue;
            // Returning early here keeps a repeat request from being published once TLS is already
            // set.
            if (messageQueueOptions.EnableTls)
            {
                // tls already enabled
                return;
            }

            // Without a queue connection the request could not be delivered, so the step ends
            // after logging.
            if (!messageQueueOptions.Connect)
            {
                // message queue connection is disabled
                _logger.LogInformation("Message queue is disabled, cannot enable message queue TLS.");
                return;
            }

            // The client is resolved only after both checks pass, so it is never requested when no
            // message will be sent.
            var messageQueueClient = _serviceProvider.GetRequiredService<IMessageQueueClient>();

            // The log line is written before publishing, so it appears even if PublishAsync then
            // throws.
            _logger.LogInformation("Request sent for agent message queue TLS update.");
            var message = new AgentMessageQueueUpdateRequest(_setupSettings.AgentKey);
            await messageQueueClient.PublishAsync(message, cancel);
        }
    }
}
