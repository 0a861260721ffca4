/*
 * Runs an agent status check that writes its findings to the command output, sending failures to
 * the error stream. The check looks at the local service, then describes the detected Tableau
 * Server installation and its defined processes, then tests the configured server URL and the
 * message queue connection, and finally asks for system status. An override reduces an environment
 * status list to the entry for this agent's key. The service lookups and the URL, queue and
 * system-status tests come from the base class.
 */
using System;
using System.Collections.Generic;
using System.IO.Abstractions;
using System.Linq;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Globalization;
using Seldavex.PowerTools.Server.Agent;
using Seldavex.PowerTools.Server.Agent.Background;
using Seldavex.PowerTools.Server.Agent.Configuration;
using Seldavex.PowerTools.Server.Agent.Processes;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.CommandLine;
using Seldavex.PowerTools.Server.Common.Diagnostics;
using Seldavex.PowerTools.Server.Common.Messaging.Director;

namespace Seldavex.PowerTools.Server.Agent.Background.CommandLine
{
    public partial class AgentStatusCommand : BaseStatusCommand
    {
        // Methods >>>

        public AgentStatusCommand(
            IServiceProvider services,
            IRmtApplicationEnvironment appEnvironment,
            IFileSystem fileSystem,
            ICommandInput input,
            ILoggerFactory loggerFactory,
            IMetricsLogger metricsLogger,
            ICommandOutputWriter? output = null)
            : base(services, appEnvironment, fileSystem, input, loggerFactory, metricsLogger, output)
        {
        }

        /// <summary>
        /// The steps run in a fixed order, and only the queue test can stop the sequence: when it
        /// returns false, the system status request is never sent.
        /// </summary>
        public override async Task ExecuteAsync(CancellationToken cancel)
        {
            var setupSettings = Services.GetRequiredService<ISetupSettings>();

            TestServiceStatus(false, true, cancel);

            await TestAgentEnvironmentAsync(cancel);

            // Check in to see if we have a valid Server URL configured...
            await TestMasterUrlAsync(setupSettings, cancel);

            // Check in to see if we can connect to the Message Queue...
            if (!await TestMessageQueueConnectionAsync(cancel))
                return;

            // Ask Director for Powertools System status...
            await TestPowerToolsSystemStatus(cancel);
        }

        protected override void HandleEnvironmentStatusResult(IEnumerable<PowerToolsServerEnvironmentStatusInfo>? collection)
        {
            var setupSettings = Services.GetRequiredService<ISetupSettings>();

            // Picks the first entry whose AgentKeys contains this agent's configured key; a null
            // collection, null entries or null key lists simply fail to match.
            var info = collection?.FirstOrDefault(x => x?.AgentKeys?.Contains(setupSettings.AgentKey) == true);
            // With no matching entry, the status is reported as Unknown rather than treated as an
            // error.
            var lStatus = info?.Status ?? PowerToolsServerEnvironmentStatus.Unknown;

            var s = $"Environment license status: {lStatus}";

            // Only the Error status goes to the error stream; Unknown and every other status are
            // written as normal lines.
            if (lStatus == PowerToolsServerEnvironmentStatus.Error)
                Output.WriteErrorLine(s);
            else
                Output.WriteLine(s);
        }

        internal void WriteTableauProcesses(SeldavexProcessDefinitionCollection serverDefinedProcesses)
        {
            this.Output.WriteLine("Found defined processes:");

            // Rows are sorted by type display name and then by index, so two instances of one type
            // appear together in order, such as index 0 before 1.
            var lines = TableFormatter.ConvertDataIntoFixedWidthLines(
                new[] { "Process Type", "Instance" },
                serverDefinedProcesses.All
                    .OrderBy(x => x.Type.DisplayName())
                    .ThenBy(x => x.Index)
                    .Select(x => new[] { x.Type.DisplayName(), x.Index.ToString(PTCulture.Default) }));

            // The table lines are joined and each one is indented by two spaces so they sit under
            // the heading.
            this.Output.WriteLine(string.Join(Environment.NewLine, lines).PrefixEachLine("  "));
        }

        protected virtual async Task TestAgentEnvironmentAsync(CancellationToken cancel)
        {
            var agentEnvironmentBuilder = Services.GetRequiredService<ITableauAgentEnvironmentBuilder>();

            // Building the environment runs on the thread pool; the token only prevents the work
            // from starting if cancellation has already been requested.
            await Task.Run(() =>
            {
                var agentEnvironment = agentEnvironmentBuilder.BuildAgentEnvironment();

                // With no installation, the directory details and process table are skipped and
                // only the error line is written.
                if (agentEnvironment.TableauServer is null)
                {
                    Output.WriteErrorLine("No Tableau Server installation was detected.");
                    return;
                }
                else
                {
                    var tableauServer = agentEnvironment.TableauServer;
                    Output.WriteLine($"Found Tableau Server {tableauServer.Version.DisplayName()}.");
                    // Labels are right-aligned so that every colon lines up under the one before
                    // it.
                    Output.WriteLine($"              Time Zone: {tableauServer.TimeZone.DisplayName}");
                    Output.WriteLine($"      Install Directory: {tableauServer.InstallDirectory}");
                    Output.WriteLine($"  Application Directory: {tableauServer.ApplicationDirectory}");
                    Output.WriteLine($"         Data Directory: {tableauServer.DataDirectory}");
                    Output.WriteLine($"       Config Directory: {tableauServer.SystemConfigDirectory}");
                    Output.WriteLine($"         Logs Directory: {tableauServer.LogsDirectory}");
                    Output.WriteLine($"      Extract Directory: {tableauServer.ExtractDirectory}");
                    Output.WriteLine();

                    WriteTableauProcesses(tableauServer.DefinedProcesses);
                }
            }, cancel);
        }
    }
}
