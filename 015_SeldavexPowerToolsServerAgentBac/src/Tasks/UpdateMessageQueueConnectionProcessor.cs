/*
 * Handles a request to switch this agent to a new message queue connection. It ignores requests
 * addressed to other agents, builds the new configuration from the message and tests it, then
 * replies to the sender with the test result. Only when the test succeeds are the settings saved
 * and the application stopped, so the new connection is set up on the next start. The reply goes
 * out before anything is saved or stopped.
 */
using System;
using System.IO.Abstractions;
using System.Threading;
using System.Threading.Tasks;
using MassTransit;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Configuration;
using Seldavex.PowerTools.Security.Cryptography;
using Seldavex.PowerTools.Server.Agent.Configuration;
using Seldavex.PowerTools.Server.Common.Background;
using Seldavex.PowerTools.Server.Common.Messaging;
using Seldavex.PowerTools.Server.Common.Messaging.Agent;

namespace Seldavex.PowerTools.Server.Agent.Background.Tasks
{
    public class UpdateMessageQueueConnectionProcessor : SingleMessageProcessor<UpdateMessageQueueConnectionRequest>, IUpdateMessageQueueConnectionProcessor
    {
        private readonly IPowerToolsStartupConfiguration _startupConfig;
        private readonly ISetupSettings _settings;
        private readonly IMessageQueueConnectionTester _tester;
        private readonly IDataProtection _dataProtection;
        private readonly IFileSystem _fileSystem;
        private readonly IBackgroundApplicationLifetime _applicationLifetime;
        private readonly ILogger _logger;

        public UpdateMessageQueueConnectionProcessor(IServiceProvider serviceProvider,
            IPowerToolsStartupConfiguration startupConfig,
            ISetupSettings settings,
            IMessageQueueConnectionTester tester,
            IDataProtection dataProtection,
            IFileSystem fileSystem,
            IBackgroundApplicationLifetime applicationLifetime,
            ILogger logger)
            : base(serviceProvider)
        {
            _startupConfig = startupConfig;
            _settings = settings;
            _tester = tester;
            _dataProtection = dataProtection;
            _fileSystem = fileSystem;
            _applicationLifetime = applicationLifetime;
            _logger = logger;
        }

        public override async Task ProcessAsync(UpdateMessageQueueConnectionRequest message,
            IMessageProcessingContext<UpdateMessageQueueConnectionRequest> context, CancellationToken cancel)
        {
            if (message.AgentKey != _settings.AgentKey)
            {
                // Consumer boundaries won't align to agent key (some messages aren't addressed to a particular agent),
                // so ignore it if the message isn't specifically for this agent.
                return;
            }

            // Nothing is persisted here; the new configuration exists only in memory until the
            // test passes.
            var newConfig = message.MessageQueue.ToConfig(_settings, _startupConfig, _dataProtection);

            var success = await _tester.TestConnectionAsync(newConfig, cancel);
            // The response is taken from the consume context of this same message, so the reply
            // goes to the sender of the request.
            async Task SendResponseAsync()
            {
                await context.ContextLookup.GetConsumeContext(message).RespondAsync(new UpdateMessageQueueConnectionResponse(success));
            }

            // The sender gets a reply on failure as well, carrying success = false.
            await SendResponseAsync();

            if (!success)
            {
                return;
            }

            // The new configuration is saved before the application stops, so it is the one read
            // on the next start.
            _settings.MessageQueue = newConfig;
            await _settings.SaveAsync(cancel);

            _logger.LogInformation("Updated message queue configuration:{newLine}{config}", Environment.NewLine, _settings.MessageQueue.ToConnectionString(_fileSystem));
            _logger.LogInformation("Restarting agent backgrounder to initialize message queue connection with new configuration.");

            // Stopping the application will restart it and should re-initialize its connection on start up.
            _applicationLifetime.StopApplication();
        }
    }
}
