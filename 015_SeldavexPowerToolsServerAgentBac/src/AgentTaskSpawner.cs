/*
 * Decides which agent background tasks to start and adds them to a shared task list builder. Each
 * task group is gated by a Can... property that reads a DisabledTasks flag from the setup
 * settings, and the server-bound groups also require the environment to expose a server.
 * StartTasks hands the heartbeat and watcher loops to PeriodicTask with a fixed delay and the
 * high-priority scheduler, and passes performance recording to PerformanceTaskSpawner.
 * RunLogMonitoringAsync builds watchers for each enabled log source and runs them together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Server.Agent.Background.Logging.ServerMonitoring;
using Seldavex.PowerTools.Server.Agent.Background.Logging.ServerMonitoring.Performance;
using Seldavex.PowerTools.Server.Agent.Background.Performance;
using Seldavex.PowerTools.Server.Agent.Background.ServerMonitoring;
using Seldavex.PowerTools.Server.Agent.Background.Tasks;
using Seldavex.PowerTools.Server.Agent.Configuration;
using Seldavex.PowerTools.Server.Agent.LogMonitoring;
using Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Background;
using Seldavex.PowerTools.Server.Common.Background.Processing;
using Seldavex.PowerTools.Server.Common.Diagnostics;
using Seldavex.PowerTools.Server.Common.LogMonitoring.Httpd;
using Seldavex.PowerTools.Server.Common.LogMonitoring.Hyper;
using Seldavex.PowerTools.Server.Common.LogMonitoring.VizQL;
using Seldavex.PowerTools.Server.Common.Messaging;
using Seldavex.PowerTools.Server.Common.Messaging.ServerMonitoring;
using static Seldavex.PowerTools.Guard;
using MetricAttributes = Seldavex.PowerTools.Server.Common.Diagnostics.MetricAttributes;

namespace Seldavex.PowerTools.Server.Agent.Background;

internal sealed class AgentTaskSpawner
{
    /// <summary>
    /// Collaborators are fetched from this provider inside each Run method, so they are resolved
    /// when a task body runs rather than at construction.
    /// </summary>
    private readonly IServiceProvider _services;
    private readonly ISetupSettings _settings;
    private readonly IImportunateTaskRunner _taskRunner;
    private readonly ITableauAgentEnvironment _environment;
    private readonly IMessageQueueClient _messageQueue;
    private readonly ITypeFactory _typeFactory;

    /// <summary>
    /// These are static, so every spawner instance shares them. The heartbeat loop uses the
    /// five-minute delay and both watcher loops use the one-minute delay, each passed to
    /// PeriodicTask as its loop delay.
    /// </summary>
    private static readonly FixedTaskLoopDelay FiveMinuteDelay = new FixedTaskLoopDelay(TimeSpan.FromMinutes(5));
    private static readonly FixedTaskLoopDelay OneMinuteDelay = new FixedTaskLoopDelay(TimeSpan.FromMinutes(1));

    public AgentTaskSpawner(
        IServiceProvider services,
        ISetupSettings settings,
        IImportunateTaskRunner taskRunner,
        ITableauAgentEnvironment environment,
        IMessageQueueClient messageQueue,
        ITypeFactory typeFactory)
    {
        _services = Guard.AgainstNull(services, nameof(services));
        _settings = Guard.AgainstNull(settings, nameof(settings));
        _taskRunner = Guard.AgainstNull(taskRunner, nameof(taskRunner));
        _environment = Guard.AgainstNull(environment, nameof(environment));
        _messageQueue = Guard.AgainstNull(messageQueue, nameof(messageQueue));
        _typeFactory = Guard.AgainstNull(typeFactory, nameof(typeFactory));
    }

    /// <summary>
    /// A DisabledTasks flag set to true turns the matching task off. The heartbeat, unlike the
    /// server-bound groups, has no server requirement.
    /// </summary>
    private bool CanStartAgentHeartbeatTask =>
        !_settings.Background.DisabledTasks.AgentHeartbeat;

    private Task RunAgentHeartbeatAsync(TaskScheduler highPriorityTaskScheduler, CancellationToken cancel) =>
        PeriodicTask<AgentHeartbeatTask>.StartAsync(
            _services,
            MetricAttributes.TaskTypeValue.AgentHeartbeat,
            FiveMinuteDelay,
            highPriorityTaskScheduler,
            cancel);

    private bool CanStartSystemSpecPublishTask =>
        !_settings.Background.DisabledTasks.SystemSpecGathering;

    /// <summary>
    /// StartTasks calls this directly rather than through the task runner, and no DisabledTasks
    /// flag gates it.
    /// </summary>
    private Task GatherSystemSpecsAsync(CancellationToken cancel) =>
        _services.GetRequiredService<ISystemSpecsCache>().InitAsync(cancel);

    /// <summary>
    /// Only this publishing step is gated by SystemSpecGathering; the specs cache initialisation
    /// runs either way.
    /// </summary>
    private async Task SendSystemSpecsAsync(CancellationToken cancel)
    {
        var messageQueue = _services.GetRequiredService<IMessageQueueClient>();
        var collector = _services.GetRequiredService<ISystemSpecsCollector>();
        await collector.CollectSystemSpecsAsync(messageQueue, cancel);
    }

    /// <summary>
    /// Every server-log group and the process monitoring group require this. That is what makes
    /// dereferencing the server inside their branches possible.
    /// </summary>
    private bool HasSeldavexServer =>
        _environment.TableauServer != null;

    private bool CanStartProcessMonitoringTasks =>
        !_settings.Background.DisabledTasks.ProcessMonitoring && this.HasSeldavexServer;

    private Task RunSeldavexProcessWatcherAsync(TaskScheduler highPriorityTaskScheduler, CancellationToken cancel) =>
        PeriodicTask<SeldavexProcessWatcherTask>.StartAsync(
            _services,
            MetricAttributes.TaskTypeValue.SeldavexProcessWatcher,
            OneMinuteDelay,
            highPriorityTaskScheduler,
            cancel);

    private Task RunSeldavexConfigFileWatcherAsync(TaskScheduler highPriorityTaskScheduler, CancellationToken cancel) =>
        PeriodicTask<SeldavexConfigFileWatcherTask>.StartAsync(
            _services,
            MetricAttributes.TaskTypeValue.SeldavexConfigFileWatcher,
            OneMinuteDelay,
            highPriorityTaskScheduler,
            cancel);

    private async Task RunProcessMonitoringAsync(CancellationToken cancel)
    {
        var processesCollector = _services.GetRequiredService<ISeldavexProcessesCollector>();

        // The linked source is cancelled either when the caller's token is cancelled or when the
        // fault continuation below calls Cancel.
        var childCancelSource = CancellationTokenSource.CreateLinkedTokenSource(cancel);

        // WhenAny over a one-element list, then Unwrap, gives a task that completes the way the
        // collector's own task does.
        var processCollectionTask = Task.WhenAny(new List<Task> {
            processesCollector.CollectSeldavexProcessesAsync(childCancelSource.Token)
        }).Unwrap();
        // When the collection faults, this cancels the child token, so work started with that
        // token is told to stop. The continuation itself is not awaited; the await below rethrows
        // the fault.
        processCollectionTask.ContinueWith(_ => childCancelSource.Cancel(), TaskContinuationOptions.OnlyOnFaulted);
        await processCollectionTask;
    }

    /// <summary>
    /// Both this and CanStartPerformanceRecordingTask read the PerformanceMonitoring flag. One
    /// setting therefore turns off both the performance log watcher and the tasks
    /// PerformanceTaskSpawner adds, and neither needs a server.
    /// </summary>
    private bool CanStartPerformanceMonitoringTask =>
        !_settings.Background.DisabledTasks.PerformanceMonitoring;

    private bool CanStartPerformanceRecordingTask =>
        !_settings.Background.DisabledTasks.PerformanceMonitoring;

    /// <summary>
    /// The Gateway check sits after HasSeldavexServer, so a missing server short-circuits before the
    /// null-conditional chain is read.
    /// </summary>
    private bool CanStartHttpLogMonitoringTask =>
        !_settings.Background.DisabledTasks.HttpdLogMonitoring &&
        this.HasSeldavexServer &&
        _environment?.TableauServer?.DefinedProcesses?.Gateway != null;

    private bool CanStartHyperLogMonitoringTask =>
        !_settings.Background.DisabledTasks.HyperLogMonitoring &&
        this.HasSeldavexServer;

    private bool CanStartApplicationServerLogMonitoringTask =>
        !_settings.Background.DisabledTasks.ApplicationServerLogMonitoring &&
        this.HasSeldavexServer;

    private bool CanStartBackgrounderLogMonitoringTask =>
        !_settings.Background.DisabledTasks.BackgrounderLogMonitoring &&
        this.HasSeldavexServer;

    private bool CanStartVizQLServerLogMonitoringTask =>
        !_settings.Background.DisabledTasks.VizQLServerLogMonitoring &&
        this.HasSeldavexServer;

    /// <summary>
    /// StartTasks calls this even when no server exists, so server may be null here. It is only
    /// dereferenced inside branches whose Can... property already required HasSeldavexServer.
    /// </summary>
    internal async Task RunLogMonitoringAsync(CancellationToken cancel)
    {
        var loggerFactory = _services.GetRequiredService<ILoggerFactory>();
        var server = _environment.TableauServer!;
        var messageQueue = _services.GetRequiredService<IMessageQueueClient>();
        var metricsLogger = _services.GetRequiredService<IMetricsLogger>();
        var statusCache = _services.GetRequiredService<IPowerToolsAgentStatusCache>();
        var taskDelayer = _services.GetRequiredService<ITaskDelayer>();

        var logWatchers = new List<ILogWatcher>();

        // One factory serves every source. Each Create call yields watchers for the given log
        // environment, which are appended to logWatchers.
        var watcherFactory = new MessageQueueLogWatcherFactory(
            _settings,
            messageQueue,
            _services.GetRequiredService<ILogReader>(),
            loggerFactory,
            metricsLogger,
            statusCache,
            taskDelayer);

        // Httpd watchers additionally need a Gateway process defined on the server.
        if (this.CanStartHttpLogMonitoringTask)
        {
            if (server?.HttpdLogs is not null)
            {
                logWatchers.AddRange(watcherFactory.Create<HttpdLogEntry, HttpdLogEntryBatch>(server.HttpdLogs));
            }
        }

        if (this.CanStartHyperLogMonitoringTask)
        {
            if (server?.HyperLogs is not null)
            {
                logWatchers.AddRange(watcherFactory.Create<HyperLogEntry, HyperLogEntryBatch>(server.HyperLogs));
            }
        }

        if (this.CanStartApplicationServerLogMonitoringTask)
        {
            if (server?.ApplicationServerLogs is not null)
            {
                logWatchers.AddRange(
                    watcherFactory.Create<Common.LogMonitoring.ApplicationServer.UserRequestEntry,
                        Common.LogMonitoring.ApplicationServer.UserRequestEntryBatch>(server.ApplicationServerLogs));
            }
        }

        // Performance logs come from the container, not the server, so this branch also runs on
        // agents without a server.
        if (this.CanStartPerformanceMonitoringTask)
        {
            var performanceLogs = _services.GetRequiredService<IPerformanceAgentLogEnvironment>();
            logWatchers.AddRange(
                watcherFactory.Create<PerformanceLogMessage, PerformanceLogMessageBatch>(performanceLogs));
        }


        if (this.CanStartBackgrounderLogMonitoringTask)
        {
            if (server?.BackgrounderLogs is not null)
            {
                logWatchers.AddRange(
                    watcherFactory.Create<BackgroundJobLogMessage, BackgroundJobLogMessageBatch>(
                        server.BackgrounderLogs));
            }
        }

        if (this.CanStartVizQLServerLogMonitoringTask)
        {
            // The VizQL server and data server environments share one entry type. Either may be
            // null and is skipped by the loop's check; for example, with only VizQLServerLogs set,
            // one Create call is made.
            var vizQLLogEnvironments = new IAgentLogEnvironment<BaseVizQLEntry, BaseVizQLEntryBatch>[] { server.VizQLServerLogs, server.DataServerVizQLLogs };
            foreach (var logEnvironment in vizQLLogEnvironments)
            {
                if (logEnvironment is not null)
                {
                    logWatchers.AddRange(
                        watcherFactory.Create<BaseVizQLEntry, BaseVizQLEntryBatch>(logEnvironment));
                }
            }

            // Backgrounder VizQL logs belong to the VizQL group and its flag, not to the
            // backgrounder one.
            if (server?.BackgrounderVizQLLogs is not null)
            {
                logWatchers.AddRange(
                    watcherFactory.Create<BaseVizQLEntry, BaseVizQLEntryBatch>(server.BackgrounderVizQLLogs));
            }
        }

        // run log watchers until cancellation or fault in one of the watchers
        await TaskHelper.WhenAllWithPeerCancellationOnFault(logWatchers.Select(x => (Func<CancellationToken, Task>)x.StartWatchingAsync), cancel);
    }

    /// <summary>
    /// Adds tasks in a fixed order: spec cache init, heartbeat, spec publishing, the three process
    /// monitoring tasks, performance recording, then log monitoring. Most tasks go through the task
    /// runner with their method name and the same token, wrapped in a lambda rather than started
    /// here.
    /// </summary>
    public void StartTasks(IAppendOnlyBackgroundTaskListBuilder tasks, TaskScheduler highPriorityTaskScheduler, CancellationToken cancel)
    {
        tasks.Add(this.GatherSystemSpecsAsync(cancel));

        if (this.CanStartAgentHeartbeatTask)
        {
            tasks.Add(_taskRunner.ExecuteAsync(
            nameof(RunAgentHeartbeatAsync),
            () => RunAgentHeartbeatAsync(highPriorityTaskScheduler, cancel),
                cancel));
        }

        if (this.CanStartSystemSpecPublishTask)
        {
            tasks.Add(_taskRunner.ExecuteAsync(
                        nameof(SendSystemSpecsAsync),
                        () => SendSystemSpecsAsync(cancel),
                        cancel));
        }

        // One gate covers three tasks: the processes collector and the process and config file
        // watcher loops.
        if (this.CanStartProcessMonitoringTasks)
        {
            tasks.Add(_taskRunner.ExecuteAsync(
                        nameof(RunProcessMonitoringAsync),
                        () => RunProcessMonitoringAsync(cancel),
                        cancel));

            tasks.Add(_taskRunner.ExecuteAsync(
                        nameof(RunSeldavexProcessWatcherAsync),
                        () => RunSeldavexProcessWatcherAsync(highPriorityTaskScheduler, cancel),
                        cancel));

            tasks.Add(_taskRunner.ExecuteAsync(
                        nameof(RunSeldavexConfigFileWatcherAsync),
                        () => RunSeldavexConfigFileWatcherAsync(highPriorityTaskScheduler, cancel),
                        cancel));
        }

        if (this.CanStartPerformanceRecordingTask)
        {
            // Resolved from the container and given the same builder, so its tasks join this list.
            // The high-priority scheduler is not passed on.
            _services.GetRequiredService<PerformanceTaskSpawner>().StartTasks(tasks, cancel);
        }

        // This is added unconditionally, because each log source is gated inside
        // RunLogMonitoringAsync. With every source off, it runs with an empty watcher list.
        tasks.Add(
            _taskRunner.ExecuteAsync(
                nameof(RunLogMonitoringAsync),
                () => RunLogMonitoringAsync(cancel),
                cancel));
    }
}
