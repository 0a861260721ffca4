using System;
using System.IO.Abstractions;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Agent.Configuration;
using Seldavex.PowerTools.Server.Agent.Background.Tasks;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.CommandLine;
using Seldavex.PowerTools.Server.Common.Diagnostics;
using Seldavex.PowerTools.Server.Common.Messaging;
using Seldavex.PowerTools.Server.Common.Messaging.Master;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace Seldavex.PowerTools.Server.Agent.Background.CommandLine
{
    /// <summary>
    /// Deregisters the agent on the RMT Server, then disconnects it locally. The local disconnect
    /// still runs after a failed server step if the user agrees or passes --ignore-master-errors.
    /// </summary>
    public class AgentDeregisterCommand : BaseAgentDeregistrationCommand
    {
        private bool _confirmDeregistration;
        private bool _ignoreRmtServerErrors;

        /// <summary>
        /// The maximum amount of time to wait for a response from the RMT Server.
        /// </summary>
        private static readonly TimeSpan RmtServerRpcTimeout = TimeSpan.FromMinutes(5);

        public override string CommandName { get; } = "deregister";

        public override string CommandShortDesc { get; } = "De-registers the agent";

        public override string CommandLongSummary { get; } = "De-registers the agent on the RMT Server.";

        public override bool RequiresConfigurationDirectoryAccess { get; } = true;

        public AgentDeregisterCommand(IServiceProvider services, IRmtApplicationEnvironment appEnvironment, IFileSystem fileSystem, ICommandInput input,
            ILoggerFactory loggerFactory, IMetricsLogger metricsLogger, ICommandOutputWriter? output = null)
            : base(services, appEnvironment, fileSystem, input, loggerFactory, metricsLogger, output)
        {
            // Options without a trailing "=" are flags. Their presence sets the field to true, and
            // nothing on the command line sets it back to false.
            Options.Add("confirm", "Confirm de-registration and bypass confirmation prompt", _ => _confirmDeregistration = true);
            Options.Add("ignore-master-errors", "Ignore any errors communicating with the RMT Server during the de-registration process", _ => _ignoreRmtServerErrors = true);
        }

        public override bool RequiresDatabaseAccess { get; }

        public override async Task ExecuteAsync(CancellationToken cancel)
        {
            // --confirm skips the prompt. A declined prompt returns before any server call or
            // local change is made.
            if (!_confirmDeregistration && !PromptToDeregister())
            {
                Output.WriteStdoutErrorLine("Aborted by user. De-registration cancelled.");
                return;
            }

            var settings = Services.GetRequiredService<ISetupSettings>();
            var messageQueue = Services.GetRequiredService<IMessageQueueClient>();

            // Attempt to de-register the agent on the master. If this fails, allow the user to decide whether they wish to continue.
            if (!await DeregisterOnRmtServerAsync(settings, messageQueue, cancel).ConfigureAwait(false))
            {
                // De-registration failed, and user chose to not continue.
                return;
            }

            // Reached only when the server step returned true: success, the ignore flag, or the
            // user choosing to continue.
            var disconnectMasterTask = new DisconnectMasterProcessor(Services, settings);
            await disconnectMasterTask.DisconnectAsync(cancel);
            Output.WriteLine("Agent disconnected from the RMT Server.");
        }

        /// <summary>
        /// Submits a DeregisterAgentRequest to the RMT Server.
        /// </summary>
        /// <returns>
        /// True if:
        /// - The DeregisterAgentRequest succeeds, or
        /// - The DeregisterAgentRequest fails and the user chooses to continue, or
        /// - The DeregisterAgentRequest fails and the user passes the --ignore-master-errors command line option
        /// 
        /// False if:
        /// - The DeregisterAgentRequest fails and the user aborts the operation.
        /// </returns>
        private async Task<bool> DeregisterOnRmtServerAsync(ISetupSettings settings, IMessageQueueClient messageQueue, CancellationToken cancel)
        {
            // Stays false unless the server reports success, the ignore flag is set, or the user
            // agrees to continue.
            var deregistrationSucceeded = false;
            DeregisterAgentResponse? response = null;
            Exception? responseException = null;

            try
            {
                // Wait 5 minutes: In case master is processing a heavy workload, e.g. generating reports or rotating database temp table triggers
                response = await messageQueue
                    .GetResponseAsync<DeregisterAgentRequest, DeregisterAgentResponse>(new DeregisterAgentRequest(settings.AgentKey), RmtServerRpcTimeout, cancel)
                    .ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                // A timeout or transport failure is kept rather than rethrown. It then follows the
                // same path as an unsuccessful response and is passed to the output with the error
                // text.
                responseException = ex;
            }

            // A null response, left after an exception, counts as failure just like Success being
            // false.
            if (response?.Success == true)
            {
                Output.WriteLine("Agent de-registered on the RMT Server.");
                deregistrationSucceeded = true;
            }
            else
            {
                var message = "Error de-registering on the RMT Server.\r\n" +
                    "An administrator may need to manually de-register the agent on the RMT Server.\r\n\r\n" +
                    "If you continue, the agent will be disconnected and will no longer send data to the RMT Server.\r\n" +
                    "The RMT Server may still expect the agent to exist and show connection issues.";

                // The server's own message is appended only when it is non-empty. Each of its
                // lines is prefixed with "  > " to set it apart from the fixed text.
                if (!string.IsNullOrEmpty(response?.ErrorMessage))
                {
                    message = message + Environment.NewLine + Environment.NewLine + response?.ErrorMessage.PrefixEachLine("  > ");
                }

                // With --ignore-master-errors the failure is only a warning and no prompt is
                // shown, so the command can run without input.
                if (_ignoreRmtServerErrors)
                {
                    Output.WriteWarningLine(message, responseException);
                    deregistrationSucceeded = true;
                }
                else
                {
                    // Without the flag the failure is an error and the user decides. The prompt
                    // defaults to no, so accepting the default aborts before disconnecting.
                    Output.WriteErrorLine(message, responseException);

                    // Ask the user if they want to continue, even though the De-registration attempt failed.
                    deregistrationSucceeded = PromptYesNo("\r\nDo you want to continue disconnecting the agent?", defaultValue: false);
                }
            }

            return deregistrationSucceeded;
        }
    }
}
