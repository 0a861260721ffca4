/*
 * Adapts the shared setup command to the agent. It runs as agent-setup for the agent service,
 * turns on the web process in the saved configuration, and prints a completion line after setup.
 */
using System;
using System.IO.Abstractions;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Agent.Configuration;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.CommandLine;
using Seldavex.PowerTools.Server.Common.Diagnostics;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Server.Common.Service;

namespace Seldavex.PowerTools.Server.Agent.Background.CommandLine
{
    public sealed class AgentSetupCommand : BaseSetupCommand<ISetupSettings>
    {
        public override string CommandName { get; } = "agent-setup";

        protected override string ServiceName { get; } = PowerToolsServiceNames.AGENT_SERVICE;

        public AgentSetupCommand(IServiceProvider services, IRmtApplicationEnvironment appEnvironment, IFileSystem fileSystem, ICommandInput input,
            ILoggerFactory loggerFactory, IMetricsLogger metricsLogger) : base(services, appEnvironment, fileSystem, input, loggerFactory, metricsLogger)
        {
        }

        /// <summary>
        /// No value is assigned, so the default HTTPS port is null, and DefaultEnforceHttps below
        /// is false for the same reason.
        /// </summary>
        protected override ushort? DefaultHttpsPort { get; }

        protected override bool DefaultEnforceHttps { get; }

        /// <summary>
        /// Runs as part of the shared setup, so RunWebProcess is set to true whenever agent setup
        /// persists its options.
        /// </summary>
        protected override void PersistExtraConfigOptions()
        {
            Config.RunWebProcess = true;
        }

        /// <summary>
        /// Finishes synchronously and does not use the token.
        /// </summary>
        protected override Task PostSetupAsync(CancellationToken cancel)
        {
            Output.WriteLine("Setup complete.");
            return Task.CompletedTask;
        }
    }
}
