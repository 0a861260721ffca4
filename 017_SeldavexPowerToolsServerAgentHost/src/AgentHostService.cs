using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Server.Agent.Configuration;
using Seldavex.PowerTools.Server.Common.Host;
using Seldavex.PowerTools.Server.Common.Service;

namespace Seldavex.PowerTools.Server.Agent.Host
{
    /// <summary>
    /// Supervises the agent background process, the executable beside the host, while
    /// <c>server:background:run</c> is set.
    /// </summary>
    public class AgentHostService : HostService<SetupSettings>
    {
        public const string BACKGROUND_APPLICATION_NAME = "Agent Background";

        /// <summary>
        /// The agent background program's executable (015).
        /// </summary>
        public static readonly string BackgroundExeName = "Seldavex.PowerTools.Server.Agent.Background" + (OperatingSystem.IsWindows() ? ".exe" : string.Empty);

        private readonly HostedProcessSpawner _backgroundSpawner;

        public AgentHostService(SetupSettings settings, ILogger<AgentHostService> logger)
            : base(settings, logger)
        {
            // The host has no message queue connection, so the child is stopped by Ctrl+C alone.
            _backgroundSpawner = new CommandLineHostedProcessSpawner(
                BACKGROUND_APPLICATION_NAME,
                BackgroundExeName,
                AppContext.BaseDirectory,
                new Dictionary<string, string>(),
                _ => Task.FromResult(false),
                logger);
        }

        public override Task StartAsync(CancellationToken cancel)
            => _backgroundSpawner.UpdateProcessAsync(Settings.RunBackgroundProcess, cancel);

        public override async Task StopAsync(CancellationToken cancel)
        {
            await _backgroundSpawner.UpdateProcessAsync(false, cancel);
            _backgroundSpawner.Dispose();
        }
    }
}
