/*
 * Hosts the agent's background process by building its dependency container, starting its
 * monitoring tasks and deciding whether the process may run. ConfigureServices registers the agent
 * services and then, depending on settings, either a real message queue or a no-op client. It then
 * registers platform collectors for Linux or Windows only. StartBackgroundTasksAsync hands control
 * to AgentTaskSpawner. EnforceRunModeAsync first applies the base checks and this agent's
 * environment status. It then polls the master server over the message queue until the master's
 * background reports Running, waiting five seconds between tries.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using MassTransit;
using Microsoft.Extensions.Logging;
using Serilog.Core;
using Seldavex.PowerTools.Configuration;
using Seldavex.PowerTools.Server.Agent.Background.Performance;
using Seldavex.PowerTools.Server.Agent.Background.ServerMonitoring;
using Seldavex.PowerTools.Server.Agent.Background.Configuration.ServerMonitoring;
using Seldavex.PowerTools.Server.Agent.Configuration;
using Seldavex.PowerTools.Server.Agent.LogMonitoring;
using Seldavex.PowerTools.Server.Agent.Background.Logging.ServerMonitoring.Performance;
using Seldavex.PowerTools.Server.Agent.Background.SystemTracking;
using Seldavex.PowerTools.Server.Agent.Background.Performance.SystemMemory;
using Seldavex.PowerTools.Server.Agent.Background.Performance.SystemCpu;
using Seldavex.PowerTools.Server.Agent.Background.Performance.ProcessPerformance;
using Seldavex.PowerTools.Server.Agent.Background.Performance.DiskUsage;
using Seldavex.PowerTools.Server.Agent.Background.Performance.DiskQueueLength;
using Seldavex.PowerTools.Server.Agent.Background.Performance.NetworkUsage;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Background;
using Seldavex.PowerTools.Server.Common.CommandLine;
using Seldavex.PowerTools.Server.Common.Diagnostics.Logging;
using Seldavex.PowerTools.Server.Common.Messaging;
using Seldavex.PowerTools.Server.Common.Messaging.Agent;
using Seldavex.PowerTools.Server.Common.Messaging.Director;
using Seldavex.PowerTools.Server.Common.Messaging.Master;
using Seldavex.PowerTools.Server.Common.Service;
using Seldavex.PowerTools.Server.Agent.Background.CommandLine;
using Seldavex.PowerTools.Server.Agent.Background.Logging.ServerMonitoring.Process;
using Seldavex.PowerTools.Server.Agent.Background.Processes;
using Seldavex.PowerTools.Server.Agent.Background.Tasks;
using Seldavex.PowerTools.Server.Agent.Background.Upgrade;
using Seldavex.PowerTools.Server.Agent.Service;
using Seldavex.PowerTools.Mvc;
using System.IO.Abstractions;

namespace Seldavex.PowerTools.Server.Agent.Background
{
    public class AgentBackgroundApplication : BackgroundApplication
    {
        /// <summary>
        /// Wait between failed or non-Running master status checks in EnforceRunModeAsync; also
        /// printed in the retry log messages.
        /// </summary>
        private static readonly TimeSpan MASTER_BACKGROUND_STATUS_DELAY = TimeSpan.FromSeconds(5);

        /// <summary>
        /// Has no initializer and no constructor assigns it, so it is always false for the agent.
        /// </summary>
        protected override bool StartupRetryOnUnavailableDatabase { get; }

        protected override string Title { get; } = "Agent - Seldavex Resource Monitoring Tool";

        protected override string LogSubDirectory { get; } = "background";

        protected override bool StartupEnforceRunMode { get; } = true;

        protected override void ConfigureServices( IServiceCollection services, IBootstrapLog bootstrapLog )
        {
            if (this.StartupConfig == null)
            {
                throw new InvalidOperationException("Cannot configure services with null startup config.");
            }

            // Agent services are registered first because the intermediate provider built just
            // below resolves settings, file system, logger and validator from them.
            services.AddAgentServices(this.StartupConfig, s => s.BackgroundLogLevel, LogSubDirectory, bootstrapLog);
            services.AddSingleton<IMessageQueueAuthenticationValidator, MessageQueueAuthenticationValidator>();
            // This provider is a separate container from any built later, so singletons resolved
            // from it are distinct instances; it is used only to read settings and dependencies
            // needed to configure the message queue.
            var serviceProvider = services.BuildServiceProvider();
            var config = serviceProvider.GetRequiredService<ISetupSettings>();
            var fileSystem = serviceProvider.GetRequiredService<IFileSystem>();
            var logger = serviceProvider.GetRequiredService<ILogger<AgentBackgroundApplication>>();
            var messageQueueAuthenticationValidator = serviceProvider.GetRequiredService<IMessageQueueAuthenticationValidator>();
            // When Connect is false, no bus is configured and the no-op client is registered
            // instead, so consumers of IMessageQueueClient still resolve.
            if (config.MessageQueue.Connect)
            {
                // One filter instance, built from the agent key and queue username, is attached to
                // both the send and the publish pipelines, so every outgoing message passes
                // through it.
                var agentMessageFilter = new AgentMessageFilter(config.AgentKey, config.MessageQueue.Username);
                services.AddMessageQueue( config.MessageQueue, messageQueueAuthenticationValidator, fileSystem, serviceProvider.GetRequiredService<ILoggerFactory>(),
                    (busConfig, _, _) =>
                    {
                        busConfig.ConfigureSend(s => s.UseFilter(agentMessageFilter));
                        busConfig.ConfigurePublish(p => p.UseFilter(agentMessageFilter));
                        // The queue key depends on whether the process runs in PTS admin mode, so
                        // the admin and background executables get different keys.
                        var queueKey = (HostingEnvironmentHelper.IsInPtsAdminMode() ? RmtEntryExecutable.PtsAdmin : RmtEntryExecutable.Background).GetQueueKey();
                        // The shutdown handler listens on an exchange named from this agent's key
                        // and receives CancelSource, which lets a shutdown message cancel the
                        // application's token.
                        busConfig.SetupShutdownHandler(ShutdownQueues.BuildAgentShutdownExchangeName(config.AgentKey), queueKey, this.CancelSource, logger);
                    });
            }
            else
            {
                services.AddSingleton<IMessageQueueClient>(NoopMessageQueueClient.Instance);
            }

            // Scoped registrations get one instance per scope, and singletons are shared for the
            // process. AgentTaskSpawner below is transient, so each resolution creates a new
            // spawner.
            services.AddScoped<IServiceDescriptionFactory, ServiceDescriptionFactory>();
            services.AddSingleton<IAdminCommander, AgentAdminCommander>();
            services.AddSingleton<IUrlValidator, UrlValidator>();
            services.AddScoped<IServerMonitorSettings, ServerMonitorSettings>();
            services.AddSingleton<ISystemSpecsCache, SystemSpecsCache>();
            services.AddScoped<ISystemSpecsCollector, SystemSpecsCollector>();
            services.AddSingleton<ILogReader, HashingLogReader>();
            services.AddSingleton<IFileIgnoreTracker, MemoryFileIgnoreTracker>();
            services.AddSingleton<IPerformanceLogSink, PerformanceLogSink>();
            services.AddSingleton<ISystemCpuProcessor, SystemCpuProcessor>();
            services.AddSingleton<ISystemMemoryProcessor, SystemMemoryProcessor>();
            services.AddSingleton<IDiskUsageProcessor, DiskUsageProcessor>();
            services.AddSingleton<IDiskQueueLengthProcessor, DiskQueueLengthProcessor>();
            services.AddSingleton<INetworkUsageProcessor, NetworkUsageProcessor>();
            services.AddSingleton<IProcessPerformanceProcessor, ProcessPerformanceProcessor>();
            services.AddSingleton<PerformanceTaskSpawner>();
            services.AddSingleton<IPerformanceAgentLogEnvironment, PerformanceAgentLogEnvironment>();
            services.AddSingleton<ISeldavexProcessCache, SeldavexProcessCache>();
            services.AddScoped<IDisconnectMasterProcessor, DisconnectMasterProcessor>();
            services.AddScoped<IExtractFileSizesProcessor, ExtractFileSizesProcessor>();
            services.AddScoped<IUpdateMessageQueueConnectionProcessor, UpdateMessageQueueConnectionProcessor>();
            services.AddSingleton<IAgentUpgrader, AgentUpgrader>();

            services.AddTransient<AgentTaskSpawner>();

            // Only Linux and Windows get an ISystemReader, process collectors and metric
            // collectors. On any other OS neither branch runs, and these types stay unregistered.
            if (OperatingSystem.IsLinux())
            {
                // The Linux branch registers no network collector or network info cache; those
                // appear only in the Windows branch.
                services.AddSingleton<ISystemReader, LinuxSystemReader>();
                services.AddScoped<ISeldavexProcessesCollector, SeldavexProcessesCollector>();
                services.AddSingleton<ITsmProcessCollector, LinuxTsmProcessCollector>();
                services.AddSingleton<ILinuxPerformanceRetrieverFactory, LinuxPerformanceRetrieverFactory>();
                services.AddSingleton<LinuxSystemMemoryCollector>();
                services.AddSingleton<LinuxSystemCpuCollector>();
                services.AddSingleton<LinuxProcessPerformanceCollector>();
                services.AddSingleton<LinuxDiskUsageCollector>();
                services.AddSingleton<LinuxDiskQueueLengthCollector>();
            }
            else if (OperatingSystem.IsWindows())
            {
                services.AddSingleton<ISystemNetworkInfoCache, SystemNetworkInfoCache>();
                services.AddSingleton<NetworkUsageCollector>();
                services.AddSingleton<ISystemReader, WindowsSystemReader>();
                services.AddScoped<ISeldavexProcessesCollector, SeldavexProcessesCollector>();
                services.AddSingleton<ITsmProcessCollector, WindowsTsmProcessCollector>();
                services.AddSingleton<ProcessPerformanceCollector>();
                // Windows memory is collected through WMI searchers created by this factory, while
                // CPU, disk and process collectors are registered as concrete types.
                services.AddSingleton<IWmiObjectSearcherFactory, WmiObjectSearcherFactory>();
                services.AddSingleton<WmiSystemMemoryCollector>();
                services.AddSingleton<SystemCpuCollector>();
                services.AddSingleton<DiskUsageCollector>();
                services.AddSingleton<DiskQueueLengthCollector>();
            }
        }

        /// <summary>
        /// Starting the tasks is synchronous: the spawner adds them to the builder on the
        /// high-priority scheduler with the application's cancel token, and a completed task is
        /// returned at once.
        /// </summary>
        protected override Task StartBackgroundTasksAsync(IAppendOnlyBackgroundTaskListBuilder tasks)
        {
            this.EnsureServicesInitialized();

            var agentTaskFactory = this.Services.GetRequiredService<AgentTaskSpawner>();
            agentTaskFactory.StartTasks(tasks, this.HighPriorityTaskScheduler, this.CancelToken);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Makes sure services exist, then returns whatever status the base class produces.
        /// </summary>
        protected override async Task<PowerToolsServerStatusInfo> GetSystemStatusAsync(CancellationToken cancel)
        {
            this.EnsureServicesInitialized();
            PowerToolsServerStatusInfo i = null;

            if( i == null)
            {
                i = await base.GetSystemStatusAsync(cancel).ConfigureAwait(false);
            }

            return i;
        }

        /// <summary>
        /// Asks the master for its background status and waits up to
        /// SYSTEM_STATUS_RESPONSE_TIMEOUT. A null response or null status becomes
        /// MasterBackgroundStatus.Null, which the caller treats as not Running and retries.
        /// </summary>
        private async Task<MasterBackgroundStatus> GetBackgroundStatusAsync(IMessageQueueClient mq, CancellationToken cancel)
        {
            var response = await mq.GetResponseAsync<BackgroundStatusRequest, BackgroundStatusResponse>
                (
                    new BackgroundStatusRequest(),
                    SYSTEM_STATUS_RESPONSE_TIMEOUT,
                    cancel
                )
                .ConfigureAwait(false);

            return response?.Status ?? MasterBackgroundStatus.Null;
        }

        /// <summary>
        /// Runs the base checks, then the agent's environment check, then waits for the master's
        /// background. It returns Continue only when all pass.
        /// </summary>
        protected override async Task<BackgroundRunAction> EnforceRunModeAsync( PowerToolsServerStatusInfo serverStatusInfo )
        {
            var baseEnforceRunMode = await base.EnforceRunModeAsync(serverStatusInfo);
            // Any non-Continue result from the base class is passed through unchanged, and the
            // agent checks are skipped.
            if( baseEnforceRunMode != BackgroundRunAction.Continue)
            {
                return baseEnforceRunMode;
            }

            this.EnsureServicesInitialized();

            var config = this.Services.GetRequiredService<IRmtApplicationSettings>();
            var agentSettings = this.Services.GetRequiredService<IAgentSettings>();

            // Null status info makes the left side null, which is not Okay, so a missing status
            // also gives SkipInvalidState.
            if (serverStatusInfo?.EnvironmentStatusForAgent(agentSettings.AgentKey).Status != PowerToolsServerEnvironmentStatus.Okay )
            {
                return BackgroundRunAction.SkipInvalidState;
            }

            // The loop has no attempt limit. It ends only when a check succeeds or when the cancel
            // token throws, either here or inside Task.Delay.
            while (true)
            {
                this.CancelToken.ThrowIfCancellationRequested();

                // Starting at Running means that when the queue is disabled the loop breaks on its
                // first pass without contacting the master.
                var status = MasterBackgroundStatus.Running;
                bool retryStatusCheck = false;

                if (config.MessageQueue.Connect)
                {
                    var mq = this.Services.GetRequiredService<IMessageQueueClient>();
                    try
                    {
                        // Example: if the master answers Stopped twice and then Running, two
                        // warnings are logged, the loop waits about ten seconds, and the third
                        // pass breaks.
                        status = await GetBackgroundStatusAsync(mq, this.CancelToken).ConfigureAwait(false);
                    }
                    catch( Exception error )
                    {
                        this.Log?.LogError( error, "Error retrieving RMT Server background status, trying again in {waitTime}.", MASTER_BACKGROUND_STATUS_DELAY );
                        retryStatusCheck = true;
                    }

                    // Skipped when an exception already set the retry flag, so one pass logs at
                    // most one message.
                    if( !retryStatusCheck && status != MasterBackgroundStatus.Running )
                    {
                        this.Log?.LogWarning( "RMT Server background status returned {status}, trying again in {waitTime}.", status, MASTER_BACKGROUND_STATUS_DELAY );
                        retryStatusCheck = true;
                    }
                }

                if( !retryStatusCheck )
                {
                    break;
                }

                // Passing the cancel token makes the wait end with OperationCanceledException on
                // shutdown instead of sleeping the full five seconds.
                await Task.Delay( MASTER_BACKGROUND_STATUS_DELAY, this.CancelToken ).ConfigureAwait( false );
            }

            return BackgroundRunAction.Continue;
        }
    }
}
