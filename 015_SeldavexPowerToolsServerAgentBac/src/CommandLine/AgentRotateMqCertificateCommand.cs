/*
 * Rotates the agent's message queue client certificate from a bootstrap file and restarts the
 * agent service so the new certificate takes effect. After an optional confirmation, ExecuteAsync
 * builds a new queue configuration with SetupMessageQueueAsync. It then tells the server about the
 * updated credentials through the registration queue client and restarts the service. The
 * command's result follows only the restart: an error reported by the server is printed but
 * neither stops the restart nor changes the result.
 */
using System;
using System.IO.Abstractions;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Agent.Configuration;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.CommandLine;
using Seldavex.PowerTools.Server.Common.Diagnostics;
using Seldavex.PowerTools.Server.Common.Messaging.Agent;
using Seldavex.PowerTools.Server.Common.Messaging.Agent.Registration;
using Seldavex.PowerTools.Server.Common.Service;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace Seldavex.PowerTools.Server.Agent.Background.CommandLine
{        
    public class AgentRotateMqCertificateCommand : BaseBootstrapFileCommand
    {
        /// <summary>
        /// Exposed as a public constant as well as through CommandName.
        /// </summary>
        public const string RotateMqCertificateCommandName = "rotate-mq-certificate";

        /// <summary>
        /// Set by the confirm-restart option to skip the yes/no restart prompt.
        /// </summary>
        private bool _confirmRestart;

        public override string CommandName { get; } = RotateMqCertificateCommandName;

        public override string CommandShortDesc { get; } = "Rotates the agent message queue client certificate.";

        public override bool RequiresConfigurationDirectoryAccess { get; } = true;

        protected override string ErrorMessage { get; } = "Error rotating the agent certificate.";

        protected override EventId ErrorEventId { get; } = PTEventId.ErrorRotatingRabbitMQCertificates;
        
        public AgentRotateMqCertificateCommand(IServiceProvider services, IRmtApplicationEnvironment appEnvironment, IFileSystem fileSystem, ICommandInput input,
            ILoggerFactory loggerFactory, IMetricsLogger metricsLogger, ICommandOutputWriter? output = null)
            : base(services, appEnvironment, fileSystem, input, loggerFactory, metricsLogger, output)
        {
            Options.Add("confirm-restart", "Confirm service restart and bypass confirmation prompt", _ => _confirmRestart = true);
        }

        public override bool RequiresDatabaseAccess { get; }

        protected override async Task<bool> ExecuteAsync(string masterUsername, string masterPassword, AgentBootstrapFile bootstrapFile, CancellationToken cancel)
        {
            // Prompt whether we can restart the service
            if (!_confirmRestart && !Input.PromptYesNo($"The {ApplicationName} service must be restarted to apply rotated certificates, OK?", defaultValue: false))
            {
                // Declining the prompt, whose default answer is no, ends with a true result
                // without setting up the queue or contacting the server.
                return true;
            }

            var (messageQueueConfiguration, isSuccess) = await SetupMessageQueueAsync(masterUsername, masterPassword, bootstrapFile, cancel);
            // Nothing is sent and no restart happens if the new queue configuration could not be
            // built.
            if (!isSuccess || messageQueueConfiguration is null)
            {
                return false;
            }

            // Send a message for message queue credentials updated
            var setupSettings = Services.GetRequiredService<ISetupSettings>();
            var mqRegistrationClient = Services.GetRequiredService<IAgentRegistrationMessageQueueClient>();

            var response = await mqRegistrationClient.SendAgentMessageQueueCredentialsUpdate(
                setupSettings.AgentKey,
                messageQueueConfiguration,
                SYSTEM_STATUS_RESPONSE_TIMEOUT,
                cancel
            );

            if (response is null)
            {
                // A missing reply is raised as an exception instead of being reported as an error
                // line.
                throw new UnexpectedNullException(nameof(response));
            }

            // Whitespace-only error text counts as success here.
            if (!string.IsNullOrWhiteSpace(response.ErrorMessage))
            {
                Output.WriteErrorLine("Error updating message queue credentials: " + response.ErrorMessage);
            }
            else
            {
                Output.WriteLine("Message queue certificate rotation succeeded.");
            }

            Output.WriteLine($"Restarting the {ApplicationName} service...");
            // The restart runs whether or not the server accepted the credentials update.
            bool serviceRestarted = RunRmtRestart(cancel);

            if (!serviceRestarted)
            {
                Output.WriteLine($"The {ApplicationName} service must be restarted manually to apply rotated certificates");
            }
            else
            {
                Output.WriteLine($"The {ApplicationName} service restarted successfully.");
            }

            // For example, if the server rejects the update but the restart works, the command
            // still returns true.
            return serviceRestarted;
        }
    }
}
