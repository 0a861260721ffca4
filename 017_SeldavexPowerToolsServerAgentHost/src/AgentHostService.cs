using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Configuration.ChangeDetection;
using Seldavex.PowerTools.Server.Agent.Configuration;
using Seldavex.PowerTools.Server.Common.Host;
using Seldavex.PowerTools.Server.Common.Service;

namespace Seldavex.PowerTools.Server.Agent.Host
{
    /// <summary>
    /// Supervises the agent background process, the executable beside the host, while
    /// <c>server:background:run</c> is set; follows the setting when the settings file changes.
    /// </summary>
    public class AgentHostService : HostService<SetupSettings>
    {
        public const string BACKGROUND_APPLICATION_NAME = "Agent Background";

        /// <summary>
        /// The agent background program's executable (015).
        /// </summary>
        public static readonly string BackgroundExeName = "Seldavex.PowerTools.Server.Agent.Background" + (OperatingSystem.IsWindows() ? ".exe" : string.Empty);

        private readonly HostedProcessSpawner _backgroundSpawner;
        private readonly SemaphoreSlim _update = new SemaphoreSlim(1, 1);
        private bool _stopped;

        public AgentHostService(SetupSettings settings, IConfigChangeEventNotifier configChangeEventNotifier, ILogger<AgentHostService> logger)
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
            // The settings reload first: they subscribed when they were made.
            configChangeEventNotifier.ConfigChanged += (_, _) => _ = UpdateAsync(CancellationToken.None);
        }

        public override Task StartAsync(CancellationToken cancel) => UpdateAsync(cancel);

        public override async Task StopAsync(CancellationToken cancel)
        {
            _stopped = true;
            await UpdateAsync(cancel);
            _backgroundSpawner.Dispose();
        }

        /// <summary>
        /// Starts the child when the setting is set and it does not run; stops it, so it is not started again, when cleared.
        /// </summary>
        private async Task UpdateAsync(CancellationToken cancel)
        {
            await _update.WaitAsync(cancel);
            try
            {
                await _backgroundSpawner.UpdateProcessAsync(!_stopped && Settings.RunBackgroundProcess, cancel);
            }
            finally
            {
                _update.Release();
            }
        }
    }
}
