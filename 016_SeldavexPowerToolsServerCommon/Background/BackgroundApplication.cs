using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Configuration;
using Seldavex.PowerTools.Server.Common.CommandLine;
using Seldavex.PowerTools.Server.Common.Diagnostics.Logging;
using Seldavex.PowerTools.Server.Common.Messaging;
using Seldavex.PowerTools.Server.Common.Messaging.Director;

namespace Seldavex.PowerTools.Server.Common.Background
{
    /// <summary>
    /// A process that runs background tasks until it is stopped, or runs one admin command.
    /// <see cref="RunAsync"/> reads the startup configuration, opens the bootstrap log in <c>&lt;log directory&gt;/&lt;LogSubDirectory&gt;</c>,
    /// builds the services (<see cref="ConfigureServices"/>) and starts the registered hosted services (such as the message bus); when the arguments name an admin command (or the process runs in admin mode)
    /// it runs that command through <see cref="IAdminCommander"/> and ends. Otherwise, when <see cref="StartupEnforceRunMode"/>, it asks the
    /// central server for the system status and ends unless <see cref="EnforceRunModeAsync"/> says to continue; then it starts the tasks (<see cref="StartBackgroundTasksAsync"/>)
    /// and runs until cancelled: by Ctrl+C, by <see cref="CancelSource"/> (e.g. a shutdown message) or by <see cref="StopApplication"/>;
    /// then it waits for the tasks to end and stops the hosted services.
    /// </summary>
    public abstract class BackgroundApplication : IBackgroundApplicationLifetime
    {
        /// <summary>
        /// How long to wait for the central server to answer a status request.
        /// </summary>
        public static readonly TimeSpan SYSTEM_STATUS_RESPONSE_TIMEOUT = TimeSpan.FromSeconds(30);

        /// <summary>
        /// The pause before startup is tried again after a transient error.
        /// </summary>
        private static readonly TimeSpan STARTUP_RETRY_DELAY = TimeSpan.FromSeconds(10);

        private readonly object _servicesLock = new object();
        private readonly Lazy<PriorityTaskScheduler> _highPriorityTaskScheduler =
            new Lazy<PriorityTaskScheduler>(() => new PriorityTaskScheduler(2, ThreadPriority.AboveNormal, "High priority background task"));

        /// <summary>
        /// When true, startup is tried again (until cancelled) after a transient error such as an unreachable database.
        /// </summary>
        protected virtual bool StartupRetryOnUnavailableDatabase { get; } = true;

        /// <summary>
        /// The console window title (on Windows) and the name in the logs.
        /// </summary>
        protected abstract string Title { get; }

        /// <summary>
        /// The folder under the log directory the application logs to.
        /// </summary>
        protected abstract string LogSubDirectory { get; }

        /// <summary>
        /// When true, the system status is checked (<see cref="EnforceRunModeAsync"/>) before the tasks start.
        /// </summary>
        protected virtual bool StartupEnforceRunMode { get; }

        protected IPowerToolsStartupConfiguration StartupConfig { get; private set; }

        protected IServiceProvider Services { get; private set; }

        protected IBootstrapLog BootstrapLog { get; private set; }

        protected ILogger Log { get; private set; }

        /// <summary>
        /// Cancelling it stops the application.
        /// </summary>
        protected CancellationTokenSource CancelSource { get; } = new CancellationTokenSource();

        protected CancellationToken CancelToken => CancelSource.Token;

        /// <summary>
        /// Runs tasks on dedicated threads of above-normal priority.
        /// </summary>
        protected TaskScheduler HighPriorityTaskScheduler => _highPriorityTaskScheduler.Value;

        protected abstract void ConfigureServices(IServiceCollection services, IBootstrapLog bootstrapLog);

        /// <summary>
        /// Starts the application's tasks and adds them to <paramref name="tasks"/>; they are to end when <see cref="CancelToken"/> is cancelled.
        /// </summary>
        protected abstract Task StartBackgroundTasksAsync(IAppendOnlyBackgroundTaskListBuilder tasks);

        public void StopApplication() => CancelSource.Cancel();

        /// <summary>
        /// Asks the central server for the system status; <see cref="PowerToolsServerStatusInfo.Unknown"/> without a message queue or an answer.
        /// </summary>
        protected virtual async Task<PowerToolsServerStatusInfo> GetSystemStatusAsync(CancellationToken cancel)
        {
            EnsureServicesInitialized();
            var messageQueue = Services.GetService<IMessageQueueClient>();
            if (messageQueue == null)
            {
                return PowerToolsServerStatusInfo.Unknown;
            }
            try
            {
                return await messageQueue.GetResponseAsync<PowerToolsServerStatusRequest, PowerToolsServerStatusInfo>(
                        new PowerToolsServerStatusRequest(), SYSTEM_STATUS_RESPONSE_TIMEOUT, cancel).ConfigureAwait(false)
                    ?? PowerToolsServerStatusInfo.Unknown;
            }
            catch (Exception ex) when (!cancel.IsCancellationRequested)
            {
                Log.LogWarning(ex, "The system status could not be read.");
                return PowerToolsServerStatusInfo.Unknown;
            }
        }

        /// <summary>
        /// Continues when the central server is running in a working mode (master, worker or both); otherwise skips.
        /// </summary>
        protected virtual Task<BackgroundRunAction> EnforceRunModeAsync(PowerToolsServerStatusInfo serverStatusInfo)
        {
            var working = serverStatusInfo?.Status == PowerToolsServerStatus.Running
                && serverStatusInfo.RunMode is PowerToolsServerRunMode.Master or PowerToolsServerRunMode.Worker or PowerToolsServerRunMode.Both;
            return Task.FromResult(working ? BackgroundRunAction.Continue : BackgroundRunAction.SkipInvalidState);
        }

        /// <summary>
        /// Builds the services once: the application's own registrations plus the startup configuration, the bootstrap log,
        /// this application as <see cref="IBackgroundApplicationLifetime"/> and console input for commands.
        /// </summary>
        protected void EnsureServicesInitialized()
        {
            lock (_servicesLock)
            {
                if (Services != null)
                {
                    return;
                }
                if (StartupConfig == null || BootstrapLog == null)
                {
                    throw new InvalidOperationException("Services can be initialized only while the application runs.");
                }

                var services = new ServiceCollection();
                services.AddLogging();
                services.AddSingleton(StartupConfig);
                services.AddSingleton(BootstrapLog);
                services.AddSingleton<IBackgroundApplicationLifetime>(this);
                ConfigureServices(services, BootstrapLog);
                services.TryAddSingleton<ICommandInput>(new CommandInput());
                Services = services.BuildServiceProvider();
                Log = Services.GetRequiredService<ILoggerFactory>().CreateLogger(GetType());
            }
        }

        public async Task RunAsync(string[] args)
        {
            args ??= Array.Empty<string>();
            StartupConfig = new PowerToolsStartupConfiguration(args);
            BootstrapLog = new BootstrapLog(Path.Combine(StartupConfig.LogDirectory, LogSubDirectory));
            BootstrapLog.LogInformation("Starting {title} (process {processId}).", Title, Environment.ProcessId);
            if (OperatingSystem.IsWindows() && !Console.IsOutputRedirected)
            {
                Console.Title = Title;
            }

            ConsoleCancelEventHandler onCancelKey = (_, e) =>
            {
                e.Cancel = true;
                CancelSource.Cancel();
            };
            Console.CancelKeyPress += onCancelKey;
            if (HostingEnvironmentHelper.GetParentProcessId() != null && Console.IsInputRedirected)
            {
                // A hosting parent process stops its child by writing Ctrl+C to the child's input.
                _ = Task.Run(() =>
                {
                    int c;
                    while ((c = Console.In.Read()) >= 0)
                    {
                        if (c == '\x3')
                        {
                            CancelSource.Cancel();
                            return;
                        }
                    }
                });
            }

            var hostedServices = new List<IHostedService>();
            try
            {
                var commander = await StartAsync().ConfigureAwait(false);
                foreach (var hostedService in Services.GetServices<IHostedService>())
                {
                    await hostedService.StartAsync(CancelToken).ConfigureAwait(false);
                    hostedServices.Add(hostedService);
                }

                if (commander != null && (HostingEnvironmentHelper.IsInPtsAdminMode() || commander.IsCommand(args)))
                {
                    await commander.ExecuteAsync(args, CancelToken).ConfigureAwait(false);
                    return;
                }

                if (StartupEnforceRunMode)
                {
                    var status = await GetSystemStatusAsync(CancelToken).ConfigureAwait(false);
                    if (await EnforceRunModeAsync(status).ConfigureAwait(false) != BackgroundRunAction.Continue)
                    {
                        Log.LogWarning("{title} starts no tasks: the system status is {status} in run mode {runMode}.", Title, status?.Status, status?.RunMode);
                        return;
                    }
                }

                var tasks = new BackgroundTaskListBuilder();
                await StartBackgroundTasksAsync(tasks).ConfigureAwait(false);
                Log.LogInformation("{title} started {count} task(s).", Title, tasks.ToArray().Length);
                foreach (var task in tasks.ToArray())
                {
                    _ = task.ContinueWith(t => Log.LogError(t.Exception.GetBaseException(), "A background task of {title} failed.", Title),
                        CancellationToken.None, TaskContinuationOptions.OnlyOnFaulted, TaskScheduler.Default);
                }

                await WaitUntilCancelledAsync().ConfigureAwait(false);
                Log.LogInformation("Stopping {title}.", Title);
                await WhenTasksEndedAsync(tasks.ToArray()).ConfigureAwait(false);
            }
            catch (OperationCanceledException) when (CancelToken.IsCancellationRequested)
            {
                // Stopped during startup.
            }
            catch (Exception ex)
            {
                BootstrapLog.LogError(ex, "{title} failed.", Title);
                Log?.LogError(ex, "{title} failed.", Title);
                ExitCodes.SetError(quietMode: true);
            }
            finally
            {
                Console.CancelKeyPress -= onCancelKey;
                foreach (var hostedService in Enumerable.Reverse(hostedServices))
                {
                    try
                    {
                        await hostedService.StopAsync(CancellationToken.None).ConfigureAwait(false);
                    }
                    catch (Exception ex)
                    {
                        Log?.LogError(ex, "Stopping {service} failed.", hostedService.GetType().Name);
                    }
                }
                if (_highPriorityTaskScheduler.IsValueCreated)
                {
                    _highPriorityTaskScheduler.Value.Dispose();
                }
                if (Services is IAsyncDisposable disposable)
                {
                    await disposable.DisposeAsync().ConfigureAwait(false);
                }
                BootstrapLog.LogInformation("{title} stopped.", Title);
            }
        }

        /// <summary>
        /// Initializes the services (trying again after transient errors when <see cref="StartupRetryOnUnavailableDatabase"/>).
        /// </summary>
        /// <returns>The admin commander, if the application registered one.</returns>
        private async Task<IAdminCommander> StartAsync()
        {
            var errorDetector = new TransientErrorDetector();
            while (true)
            {
                try
                {
                    EnsureServicesInitialized();
                    return Services.GetService<IAdminCommander>();
                }
                catch (Exception ex) when (StartupRetryOnUnavailableDatabase && errorDetector.IsTransient(ex))
                {
                    BootstrapLog.LogWarning(ex, "{title} could not start; trying again in {delay}.", Title, STARTUP_RETRY_DELAY);
                }
                await Task.Delay(STARTUP_RETRY_DELAY, CancelToken).ConfigureAwait(false);
            }
        }

        private async Task WaitUntilCancelledAsync()
        {
            var cancelled = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
            using (CancelToken.Register(() => cancelled.TrySetResult()))
            {
                await cancelled.Task.ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Waits for the tasks to end; cancellation is their normal end, and failures were logged as they happened.
        /// </summary>
        private static async Task WhenTasksEndedAsync(Task[] tasks)
        {
            try
            {
                await Task.WhenAll(tasks).ConfigureAwait(false);
            }
            catch
            {
                // Logged by the continuations in RunAsync.
            }
        }
    }
}
