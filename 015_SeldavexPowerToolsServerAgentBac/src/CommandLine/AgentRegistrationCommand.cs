/*
 * Registers this agent with the RMT Server using a bootstrap file, after the base command has
 * supplied the master credentials and the parsed file. ExecuteAsync first builds a message queue
 * configuration through SetupMessageQueueAsync. It then uses SetupRegistrationOptions to describe
 * the local machine and its server processes, and sends that description over the registration
 * queue client with SYSTEM_STATUS_RESPONSE_TIMEOUT. Only a reply with no error text and a positive
 * agent id counts as success. The command then turns on the background process in the setup
 * settings and saves them.
 */
using System;
using System.Linq;
using System.IO.Abstractions;
using System.Threading;
using System.Threading.Tasks;

using Seldavex.PowerTools.Server.Agent.Configuration;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.CommandLine;
using Seldavex.PowerTools.Server.Common.Diagnostics;
using Seldavex.PowerTools.Server.Common.Messaging;
using Seldavex.PowerTools.Server.Common.Messaging.Agent.Registration;
using Seldavex.PowerTools.Server.Common.Messaging.RequestResponse;
using Seldavex.PowerTools.Server.Common.Models;
using Seldavex.PowerTools.Server.Common.Service;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.DependencyInjection;
using Seldavex.PowerTools.Server.Common.Messaging.RequestResponse.Models;
using System.Security.Cryptography.X509Certificates;

namespace Seldavex.PowerTools.Server.Agent.Background.CommandLine
{
    public class AgentRegistrationCommand : BaseBootstrapFileCommand
    {
        /// <summary>
        /// Set by the server-name option. A null or whitespace value falls back to
        /// Environment.MachineName wherever it is read.
        /// </summary>
        private string? _serverName;
        /// <summary>
        /// Set by the server-description option and sent unchanged, so it stays null when the
        /// option is absent.
        /// </summary>
        private string? _serverDescription;

        public override string CommandName { get; } = "register";

        public override string CommandShortDesc { get; } = "Registers the agent";

        public override string CommandLongSummary { get; } = "Registers the agent using a bootstrap file.";

        public override bool RequiresConfigurationDirectoryAccess { get; } = true;

        protected override string ErrorMessage { get; } = "Error registering the agent.";

        protected override EventId ErrorEventId { get; } = PTEventId.AgentRegistrationFailed;

        public AgentRegistrationCommand(IServiceProvider services, IRmtApplicationEnvironment appEnvironment, IFileSystem fileSystem, ICommandInput input,
            ILoggerFactory loggerFactory, IMetricsLogger metricsLogger, ICommandOutputWriter? output = null)
            : base(services, appEnvironment, fileSystem, input, loggerFactory, metricsLogger, output)
        {
            Options.Add("server-name=", "Name of the computer that has the agent installed. If no option is provided, this field will default to the host name of the machine.", opt => _serverName = opt);
            Options.Add("server-description=", "Description of the computer that has the Agent installed. If no option is provided, this field will remain blank.", opt => _serverDescription = opt);
        }

        public override bool RequiresDatabaseAccess { get; }

        /// <summary>
        /// Returns true only when the agent was registered and its settings saved. A failed queue
        /// setup returns false at once. A rejected registration writes an error line and then
        /// returns false.
        /// </summary>
        protected override async Task<bool> ExecuteAsync(
            string masterUsername, string masterPassword, AgentBootstrapFile bootstrapFile, CancellationToken cancel
        )
        {
            var setupSettings = Services.GetRequiredService<ISetupSettings>();
            var seldavexAgentEnvironmentBuilder = Services.GetRequiredService<ITableauAgentEnvironmentBuilder>();
            var mqRegistrationClient = Services.GetRequiredService<IAgentRegistrationMessageQueueClient>();

            // Create registration message queue client
            var (messageQueueConfiguration, isSuccess) = await SetupMessageQueueAsync(masterUsername, masterPassword, bootstrapFile, cancel);
            // A failed setup or a missing configuration stops here, before anything is sent, and
            // this method writes no message of its own for it.
            if (!isSuccess || messageQueueConfiguration is null)
            {
                return false;
            }

            // Create agent registration "SystemStatus" message based on local environment
            // Attempt to register the agent from the appropriate arguments
            var registration = SetupRegistrationOptions(
                setupSettings,
                seldavexAgentEnvironmentBuilder,
                bootstrapFile
            );
            var response = await mqRegistrationClient.SendAgentRegistrationMessageAsync(
                messageQueueConfiguration,
                registration,
                SYSTEM_STATUS_RESPONSE_TIMEOUT,
                cancel
            );

            // A null reply is treated as a fault rather than a refusal, so it surfaces as an
            // exception instead of a false result.
            if (response is null)
            {
                throw new UnexpectedNullException(nameof(response));
            }

            // If RegisterAgent did not produce a result, an error occurred, and we cannot continue.
            if (string.IsNullOrWhiteSpace(response.ErrorMessage))
            {
                // An empty error message alone is not enough. An id of zero or below is reported
                // as a failed registration, naming the bootstrap file's environment name and id.
                if (response.RegisteredAgentId > 0)
                {
                    // Agent was successfully registered when a non zero id is returned. Proceed with setup.
                    setupSettings.RunBackgroundProcess = true;

                    // CancellationToken.None lets the save finish even if cancel fires after the
                    // server has accepted the agent.
                    await setupSettings.SaveAsync(CancellationToken.None);
                    // This uses the same fallback as SetupRegistrationOptions, so the success line
                    // names what was sent. For example, a server-name of only spaces prints the
                    // machine name.
                    _serverName = !string.IsNullOrWhiteSpace(_serverName) ? _serverName : Environment.MachineName;

                    Output.WriteLine("Successfully registered the agent: " + _serverName + " to environment: " + bootstrapFile.EnvironmentName);
                    return true;
                }
                else
                {
                    Output.WriteErrorLine($"Error registering Agent on Environment: {bootstrapFile.EnvironmentName} with Id: {bootstrapFile.EnvironmentId} ");
                }
            }
            else
            {
                // Any non-blank error text from the server takes this branch, even if an agent id
                // came back with it.
                Output.WriteErrorLine("Error sending registration information: " + response.ErrorMessage);
            }

            return false;
        }

        /// <summary>
        /// Builds the registration from the setup settings, the bootstrap file and a freshly built
        /// local environment. Any failure while building writes a short error line and rethrows the
        /// original exception with its stack intact.
        /// </summary>
        private AgentRegistrationOptions SetupRegistrationOptions(
            ISetupSettings setupSettings,
            ITableauAgentEnvironmentBuilder agentEnvironmentBuilder,
            AgentBootstrapFile bootstrapFile
        )
        {
            try
            {
                var environment = agentEnvironmentBuilder.BuildAgentEnvironment();
                // If TableauServer is null, the process list becomes empty. Otherwise each defined
                // process is copied with its type and index.
                var processes = environment.TableauServer?.DefinedProcesses.All
                    .Select(x => new ProcessInstance(0, x.Type, x.Index))
                    .ToArray() ?? Array.Empty<ProcessInstance>();
                // The node counts as initial only when one of its processes is a Controller. With
                // an empty list this is false.
                var isInitialNode = processes.Any(proc => proc.ProcessType == TableauProcessType.Controller);

                // Name uses the same fallback as _serverName, while HostName is always the machine
                // name, so the two differ only when a server name is given. The bootstrap file's
                // environment id is set both on the environment and on the server.
                var registration = new AgentRegistrationOptions
                {
                    MasterUrl = setupSettings.MasterUrl,
                    AgentKey = setupSettings.AgentKey,
                    GatewayUrl = bootstrapFile.GatewayUrl,
                    Name = !string.IsNullOrWhiteSpace(_serverName) ? _serverName : Environment.MachineName,
                    MessageQueue = new MessageQueueClientConfigurationModel(),
                    Environment = new AgentRegistrationEnvironment
                    {
                        Id = bootstrapFile.EnvironmentId
                    },
                    Server = new AgentRegistrationServerBase()
                    {
                        EnvironmentId = bootstrapFile.EnvironmentId,
                        HostName = Environment.MachineName,
                        Name = !string.IsNullOrWhiteSpace(_serverName) ? _serverName : Environment.MachineName,
                        Processes = new AgentRegistrationProcessInstanceCollection(processes),
                        Description = _serverDescription,
                        IsInitialNode = isInitialNode
                    },
                };

                return registration;
            }
            catch (Exception)
            {
                Output.WriteErrorLine("Error collecting the agent environment info");
                throw;
            }
        }

    }
}
