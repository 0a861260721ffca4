/*
 * Implements a developer command that replays exported Seldavex log files through simulated agent
 * environments and can publish the parsed messages to a message queue. ExecuteAsync drives the
 * run. TryBuildStartupOptions turns the raw option strings into a SimulationStartupOptions, then a
 * start banner is printed and confirmed. Next, log-parsing settings are overridden and
 * environments are built around an ordered or unordered coordinator and a shared speed controller.
 * When publishing is on, it waits for the director and the background service, then runs
 * SendGraphGuessesAsync and ImportLogsAsync, which registers sources and sends the node topology
 * through PublishSimulationTopologyAsync before importing. The option fields are set only by the
 * handlers registered in the constructor and are read by TryBuildStartupOptions and the summaries.
 * PollFileResultsTotal and FormatFileSize turn poll results into the size and rate text of the
 * progress lines.
 */
using System.Collections;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO.Abstractions;
using System.Runtime.InteropServices;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Collections.Generic;
using Seldavex.PowerTools.Configuration;
using Seldavex.PowerTools.Globalization;
using Seldavex.PowerTools.Server.Agent.Background.Simulation;
using Seldavex.PowerTools.Server.Agent.Configuration;
using Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring;
using Seldavex.PowerTools.Server.Agent.LogMonitoring;
using Seldavex.PowerTools.Server.Agent.LogTracking;
using Seldavex.PowerTools.Server.Agent.Processes;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.CommandLine;
using Seldavex.PowerTools.Server.Common.Diagnostics;
using Seldavex.PowerTools.Server.Common.LogMonitoring;
using Seldavex.PowerTools.Server.Common.Messaging;
using Seldavex.PowerTools.Server.Common.Messaging.Director;
using Seldavex.PowerTools.Server.Common.Messaging.Master;
using Seldavex.PowerTools.Server.Common.Messaging.ServerMonitoring;
using Seldavex.PowerTools.Text;
using Seldavex.PowerTools.Versioning;

namespace Seldavex.PowerTools.Server.Agent.Background.CommandLine;

/// <summary>
/// Command named "simulation" and flagged as a developer command. It needs configuration directory
/// access but not database access. All option values stay as raw strings until
/// TryBuildStartupOptions parses and validates them.
/// </summary>
internal class AgentSimulationCommand : BaseCommand
{
    /// <summary>
    /// A log version value like "2023.1", "2022.1", etc.
    /// </summary>
    private const string VERSION_ARG_NAME = "version";

    /// <summary>
    /// A directory that contains Seldavex log files. Example: log export from tabadmin.
    /// </summary>
    private const string SELDAVEX_LOGS_DIR_ARG_NAME = "seldavex-logs-dir";

    /// <summary>
    /// A directory that contains Seldavex RMT agent performance logs.
    /// </summary>
    private const string PERF_LOGS_DIR_ARG_NAME = "perf-logs-dir";

    /// <summary>
    /// A start date/time to filter logs by.
    /// </summary>
    private const string START_ARG_NAME = "start";

    /// <summary>
    /// An end date/time to filter logs by.
    /// </summary>
    private const string END_ARG_NAME = "end";

    /// <summary>
    /// A positive or negative offset in milliseconds to add to times in logs.
    /// </summary>
    private const string OFFSET_ARG_NAME = "offset";

    /// <summary>
    /// Playback speed when importing logs. Values are 0 (default) for no delays between log messages, 1 (real-time) for simulating the actual time span between log messages, other values are
    /// a speed multiplier (e.g., 0.5x, 2x, 3x real-time).
    /// </summary>
    private const string SPEED_ARG_NAME = "speed";

    /// <summary>
    /// Disables publishing of log messages to RabbitMQ.
    /// </summary>
    private const string NO_PUBLISH_ARG_NAME = "no-publish";

    /// <summary>
    /// Flag set by --no-graph-guesses. TryBuildStartupOptions also turns graph guesses off when
    /// --no-publish or --list-sources is given.
    /// </summary>
    private bool _disableGraphGuesses;
    /// <summary>
    /// Set by --tracking. It chooses the registered file history serializer factory over the
    /// in-memory one and is passed to each graph analyzer.
    /// </summary>
    private bool _enableLogFileTracking;
    /// <summary>
    /// Set by --unordered. It selects the unordered coordinator and forces the playback speed to 0.
    /// </summary>
    private bool _unorderedRouting;
    private bool _disablePublishing;
    /// <summary>
    /// Set by --list-sources. The import stops after the log sources are counted, and publishing,
    /// graph guesses and tracking are all turned off.
    /// </summary>
    private bool _listSourcesOnly;
    private bool _nonInteractive;
    /// <summary>
    /// Raw --seldavex-logs-dir text, which may hold several paths. It is required, and validation
    /// fails when it yields no directories.
    /// </summary>
    private string _seldavexLogsDir;
    private string _perfLogsDir;
    /// <summary>
    /// Raw --version text, parsed as a MAJOR.MINOR decimal such as "2023.1".
    /// </summary>
    private string _rawProductVersionInput;
    private string _rawStartInput;
    private string _rawEndInput;
    private string _rawOffsetInput;
    private string _rawSpeedInput = "0"; // No delay between log messages by default

    public override string CommandName { get; } = "simulation";

    public override string CommandShortDesc { get; } = "Runs a simulation by importing a set of Seldavex log files (TSM log file snapshot)";

    public override bool IsDeveloperCommand { get; } = true;

    public AgentSimulationCommand(
        IServiceProvider services,
        IRmtApplicationEnvironment appEnvironment,
        IFileSystem fileSystem,
        ICommandInput input,
        ILoggerFactory loggerFactory,
        IMetricsLogger metricsLogger
    )
        : base(services, appEnvironment, fileSystem, input, loggerFactory, metricsLogger)
    {
        // Options whose names end in "=" store the value given on the command line in a raw field.
        // The others only set a flag, and their handlers ignore the argument.
        Options.Add("unordered", "Publishes log messages as soon as they are parsed without any timestamp based ordering.", _ => _unorderedRouting = true);
        Options.Add("no-graph-guesses", "Do not send graph guesses.", _ => _disableGraphGuesses = true);
        Options.Add(NO_PUBLISH_ARG_NAME, "Do not publish log messages to the message queue.", _ => _disablePublishing = true);
        Options.Add("non-interactive", "Do not ask for any confirmations.", _ => _nonInteractive = true);
        Options.Add("speed=", "Playback speed when importing logs. Defaults to 0 (no delays between log messages). 1 (real-time) inserts delays to simulate the actual time span between log messages. Other values are a speed multiplier (e.g., 0.5x, 2x, 3x real-time).", i => _rawSpeedInput = i);
        Options.Add("tracking", "Enable log file tracking.", _ => _enableLogFileTracking = true);
        Options.Add("list-sources", "Only list log sources (file names). Exits without importing logs.", _ => _listSourcesOnly = true);
        Options.Add(VERSION_ARG_NAME + "=", "Seldavex product version of logs being imported.", k => _rawProductVersionInput = k);
        Options.Add(SELDAVEX_LOGS_DIR_ARG_NAME + "=", $"Path(s) to the directory containing the Seldavex logs to import. Use {Path.PathSeparator} to separate multiple paths.", m => _seldavexLogsDir = m);
        Options.Add(PERF_LOGS_DIR_ARG_NAME + "=", $"Path(s) to the directory containing RMT agent performance monitoring logs to import. Use {Path.PathSeparator} to separate multiple paths.", p => _perfLogsDir = p);
        Options.Add(START_ARG_NAME + "=", "Start date/time to filter logs. Only messages >= this timestamp will be imported.", s => _rawStartInput = s);
        Options.Add(END_ARG_NAME + "=", "End date/time to filter logs. Only messages <= this timestamp will be imported.", t => _rawEndInput = t);
        Options.Add(OFFSET_ARG_NAME + "=", "Offset in milliseconds to add to all log timestamps. Applied after filtering with --start or --end.", v => _rawOffsetInput = v);
    }

    /// <summary>
    /// No initializer, so this is always false for this command.
    /// </summary>
    public override bool RequiresDatabaseAccess { get; }

    public override bool RequiresConfigurationDirectoryAccess { get; } = true;
    
    /// <summary>
    /// Wait between polls while the director or background service is not ready yet.
    /// </summary>
    private static readonly TimeSpan STATUS_DELAY = TimeSpan.FromSeconds(5);

    /// <summary>
    /// Formats a range bound for the start banner. Null, MinValue, MaxValue and the UTC bounds of
    /// DateRangeHelper.MaxDateRangeUtc all print as "∞", which marks an open end. Any other value
    /// is returned as the DateTimeOffset itself, which is why the return type is object.
    /// </summary>
    private static object DateTimeOrInfinity(DateTimeOffset? value) => value is null
        || value.Value == DateTimeOffset.MinValue
        || value.Value == DateTimeOffset.MaxValue
        || value.Value.UtcDateTime == DateRangeHelper.MaxDateRangeUtc.StartDate
        || value.Value.UtcDateTime == DateRangeHelper.MaxDateRangeUtc.EndDate
            ? "∞"
            : value.Value;

    /// <summary>
    /// Builds the options from registered services first, then validates the arguments in order:
    /// log directories, perf directories, version, start, end, offset and speed. The first failure
    /// writes an error line and returns false. The out parameter is already assigned by then, so
    /// callers must check the result, not the options.
    /// </summary>
    private bool TryBuildStartupOptions(out SimulationStartupOptions startupOptions)
    {
        var settings = Services.GetRequiredService<ISetupSettings>();
        var ignoreTracker = Services.GetRequiredService<IFileIgnoreTracker>();
        var seldavexServerUrlParser = Services.GetRequiredService<ITableauServerUrlParser>();
        var configReader = Services.GetRequiredService<ITableauConfigReader>();
        var appEnv = Services.GetRequiredService<IRmtApplicationEnvironment>();
        var fileSystem = Services.GetRequiredService<IFileSystem>();
        var loggerFactory = Services.GetRequiredService<ILoggerFactory>();

        IFileHistorySerializerFactory fileHistorySerializerFactory = _enableLogFileTracking
            ? Services.GetRequiredService<IFileHistorySerializerFactory>()
            : MemoryFileHistorySerializerFactory.Instance; // Not using disk storage for file tracking is faster for simulations.

        // This log reader gets a no-op metrics logger, while the environment factory below gets
        // the command's MetricsLogger.
        var logReader = new NonHashingLogReader(Logger, NoopMetricsLogger.Instance, settings, ignoreTracker);

        var environmentFactory = new TableauServerLogEnvironmentFactory(
            settings,
            Logger,
            fileHistorySerializerFactory,
            seldavexServerUrlParser,
            fileSystem,
            MetricsLogger
        );

        // The options object is created before any argument is checked, and the lists and
        // properties below are filled on it as each value passes.
        startupOptions = new(
            appEnv,
            settings,
            configReader,
            loggerFactory,
            MetricsLogger,
            logReader,
            seldavexServerUrlParser,
            environmentFactory,
            errorDetector: Services.GetRequiredService<ITransientErrorDetector>(),
            taskDelayer: Services.GetRequiredService<ITaskDelayer>(),
            fileSystem: fileSystem);

        var tabLogDirs = UserInputAsDirectoryPathList(_seldavexLogsDir);

        if (tabLogDirs.IsNullOrEmpty())
        {
            Output.WriteErrorLine($"--{SELDAVEX_LOGS_DIR_ARG_NAME} directory is required");
            return false;
        }

        if (tabLogDirs.Any(x => !ValidatePathExists(x))) return false;

        // Node detection runs only for a single directory. For example, "/export" containing
        // "node1" and "node2" is replaced by those two subdirectories when the user agrees.
        if (tabLogDirs.Count == 1)
        {
            var nodeDirs = Directory
                .EnumerateDirectories(tabLogDirs[0], "node*", SearchOption.TopDirectoryOnly)
                .ToList();

            if (nodeDirs.Count > 0)
            {
                Logger.LogInformation("Detected node sub-directories: {nodes}", nodeDirs.Select(Path.GetFileName));

                // With --non-interactive the detected node directories are used without asking.
                // The prompt also defaults to yes.
                if (_nonInteractive || PromptYesNo($"Use these directories as the --{SELDAVEX_LOGS_DIR_ARG_NAME}?", defaultValue: true))
                {
                    tabLogDirs.Clear();
                    tabLogDirs.AddRange(nodeDirs);
                }
            }
        }

        startupOptions.SeldavexLogDirs.AddRange(tabLogDirs);

        // Perf log directories are optional, and an empty result is accepted. Each given path must
        // exist.
        var perfLogDirs = UserInputAsDirectoryPathList(_perfLogsDir);

        if (!perfLogDirs.IsNullOrEmpty() && perfLogDirs.Any(x => !ValidatePathExists(x))) return false;

        // Perf log directories may number fewer than Seldavex directories, but never more. The
        // check compares against the list after any node subdirectory expansion.
        if (perfLogDirs.Count > tabLogDirs.Count)
        {
            Output.WriteErrorLine($"--{PERF_LOGS_DIR_ARG_NAME} must not have more paths than --{SELDAVEX_LOGS_DIR_ARG_NAME}");
            return false;
        }

        startupOptions.PerfLogDirs.AddRange(perfLogDirs);

        if (string.IsNullOrEmpty(_rawProductVersionInput))
        {
            Output.WriteErrorLine($"--{VERSION_ARG_NAME} is required");
            return false;
        }

        // The version is read as a decimal, so "2023.1" becomes 2023.1, which is then mapped to a
        // product version. A default result means the version is not supported.
        var productVersionDecimal = UserInputAsDecimal(_rawProductVersionInput);

        if (productVersionDecimal is null)
        {
            Output.WriteErrorLine($"--{VERSION_ARG_NAME} must be a valid MAJOR.MINOR product version");
            return false;
        }

        var productVersion = SeldavexProductVersionHelper.FromDecimalVersion(productVersionDecimal.Value);

        if (productVersion == default)
        {
            Output.WriteErrorLine($"--{VERSION_ARG_NAME} value is not supported. Value: " + _rawProductVersionInput);
            return false;
        }

        startupOptions.SeldavexVersion = productVersion;

        // Start and end are each optional. A missing bound stays null in FilterLogTimeRange, and
        // an unparsable one stops validation.
        DateTimeOffset? startTime = default;

        if (!string.IsNullOrEmpty(_rawStartInput))
        {
            startTime = UserInputAsDateTimeOffset(_rawStartInput);

            if (startTime is null)
            {
                Output.WriteErrorLine($"--{START_ARG_NAME} value is not a valid date/time. Value: " + _rawStartInput);
                return false;
            }
        }

        DateTimeOffset? endTime = default;

        if (!string.IsNullOrEmpty(_rawEndInput))
        {
            endTime = UserInputAsDateTimeOffset(_rawEndInput);

            if (endTime is null)
            {
                Output.WriteErrorLine($"--{END_ARG_NAME} value is not a valid date/time. Value: " + _rawEndInput);
                return false;
            }
        }

        startupOptions.FilterLogTimeRange = new(startTime, endTime);

        var timeOffset = TimeSpan.Zero;

        if (!string.IsNullOrEmpty(_rawOffsetInput))
        {
            // The value is read as milliseconds. For example, "-3600000" shifts every
            // timestamp back one hour.
            var offsetMilliseconds = UserInputAsDouble(_rawOffsetInput);

            if (offsetMilliseconds is null)
            {
                Output.WriteErrorLine($"--{OFFSET_ARG_NAME} value is not a valid number. Value: " + _rawOffsetInput);
                return false;
            }

            timeOffset = TimeSpan.FromMilliseconds(offsetMilliseconds.Value);
        }

        startupOptions.LogTimeOffset = timeOffset;

        // Speed defaults to "0" through the field initializer, so this parse always has input. It
        // rejects non-numbers and negative values, for example "-1".
        var speedMultiplier = UserInputAsDecimal(_rawSpeedInput);

        if (speedMultiplier is null)
        {
            Output.WriteErrorLine($"--{SPEED_ARG_NAME} value is not a valid number. Value: " + _rawSpeedInput);
            return false;
        }

        if (speedMultiplier < 0)
        {
            Output.WriteErrorLine($"--{SPEED_ARG_NAME} value must be greater than or equal to zero. Value: " + _rawSpeedInput);
            return false;
        }

        // When --unordered is set, playback speed must be 0 (unordered + non-zero speed is not supported)
        startupOptions.PlaybackSpeedMultiplier = _unorderedRouting
            ? 0
            : speedMultiplier.GetValueOrDefault();

        // Both list-only and no-publish force graph guesses off. Because of this,
        // DisablePublishing true always implies DisableGraphGuesses true, which ExecuteAsync
        // relies on when it derives publishingEnabled.
        startupOptions.DisableGraphGuesses = _disableGraphGuesses || _disablePublishing || _listSourcesOnly;
        startupOptions.DisablePublishing = _disablePublishing || _listSourcesOnly;
        startupOptions.EnableLogFileTracking = _enableLogFileTracking && !_listSourcesOnly; // Tracking is skipped in list-only mode
        startupOptions.UnorderedRouting = _unorderedRouting;
        startupOptions.ListSourcesAndExit = _listSourcesOnly;

        return true;
    }

    /// <summary>
    /// Logs the start banner from the validated options and the wall-clock start time.
    /// </summary>
    private void PrintStartJobSummary(SimulationStartupOptions startupOptions, DateTimeOffset startTime)
    {
        // Report publishing mode
        var publishingMode = _disablePublishing
            ? "(none)"
            : _unorderedRouting
                ? "Unordered"
                : "Ordered";
        
        // For example, 0 prints "(fastest: no delays)", 1 prints "1x (real-time)" and 2.5 prints
        // "2.5x".
        var speedText = startupOptions.PlaybackSpeedMultiplier == 0
            ? "(fastest: no delays)"
            : startupOptions.PlaybackSpeedMultiplier == 1
                ? "1x (real-time)"
                : $"{startupOptions.PlaybackSpeedMultiplier}x";

        // Build padded, aligned label/value lines for the banner
        Logger.LogInformation(
            """
            Simulation starting
               Seldavex Version : {seldavexProductVersion}
                   Seldavex Dir : {seldavexLogDirs}
                 Perf Logs Dir : {perfLogDirs}
               Timestamp Range : {filterLogTimeStart} to {filterLogTimeEnd}
              Timestamp Offset : {logTimeOffset}
                         Speed : {speed}

                    Publishing : {publishingMode}
                 Graph Guesses : {graphGuessesEnabled}
                 File Tracking : {fileTrackingEnabled}

                       Started : {startTime}
            """,
            startupOptions.SeldavexVersion.GetProductVersionDecimal().ToString(PTCulture.Default),
            startupOptions.SeldavexLogDirs,
            startupOptions.PerfLogDirs,
            DateTimeOrInfinity(startupOptions.FilterLogTimeRange.Start),
            DateTimeOrInfinity(startupOptions.FilterLogTimeRange.End),
            startupOptions.LogTimeOffset,
            speedText,
            publishingMode,
            !startupOptions.DisableGraphGuesses,
            startupOptions.EnableLogFileTracking,
            startTime);
    }

    /// <summary>
    /// Logs the end banner. The imported range is the minimum and maximum message timestamps the
    /// speed controller observed, which already include the offset. Start, end and duration come
    /// from ExecuteAsync.
    /// </summary>
    private void PrintEndJobSummary(SimulationStartupOptions startupOptions, SimulationSpeedController speedController, DateTimeOffsetRange startAndEndTime, TimeSpan totalDuration)
    {
        // Build padded, aligned label/value lines for the banner
        Logger.LogInformation(
            """
            Simulation ended
              Imported Timestamp Range : {minLogTimestamp} to {maxLogTimestamp} UTC
                                         (Includes offset of {logTimeOffset})

                               Started : {startTime}
                                 Ended : {endTime}
                              Duration : {duration}
            """,
            speedController.MinMessageTimestamp,
            speedController.MaxMessageTimestamp,
            startupOptions.LogTimeOffset,
            startAndEndTime.Start,
            startAndEndTime.End,
            totalDuration
        );
    }

    /// <summary>
    /// Does nothing when graph guesses are disabled. Otherwise it creates one graph analyzer per
    /// agent environment, starts them all concurrently with the same token, and waits for every one
    /// of them.
    /// </summary>
    private async Task SendGraphGuessesAsync(
        SimulationStartupOptions options,
        List<SimulationAgentEnvironment> agentEnvs,
        IMessageQueueClient? messageQueue,
        CancellationToken cancel
    )
    {
        if (options.DisableGraphGuesses) return;

        var timer = Stopwatch.StartNew();

        Logger.LogInformation("Sending graph guesses");

        var tasks = new List<Task>();

        foreach (var simEnv in agentEnvs)
        {
            // Cancellation only stops further analyzers from being started. Those already started
            // receive the token and are still awaited.
            if (cancel.IsCancellationRequested) break;

            // Each environment must have a server description here, because the analyzer is built
            // from it.
            Guard.AgainstNull(simEnv.AgentEnv.TableauServer, nameof(simEnv.AgentEnv.TableauServer));

            var agentSim = new AgentSimulationGraphAnalyzer(
                simEnv.AgentEnv.TableauServer,
                options.LogReader,
                Services.GetRequiredService<ILoggerFactory>(),
                MetricsLogger,
                options.FileHistorySerializerFactory,
                options.SeldavexServerUrlParser,
                options.AgentSettings,
                messageQueue,
                options.TransientErrorDetector,
                options.TaskDelayer,
                options.FileSystem,
                _enableLogFileTracking
            );

            tasks.Add(agentSim.FindAndSendGraphItemsAsync(cancel));
        }

        await Task.WhenAll(tasks).ConfigureAwait(false);

        timer.Stop();

        Logger.LogInformation("Done sending graph guesses in {elapsed}", timer.Elapsed);
    }

    /// <summary>
    /// Hooks progress events to log per-source start and completion lines, then registers log
    /// sources in all environments and logs their count and total size. It returns at that point in
    /// list-only mode. Otherwise it sends the topology when publishing and imports all environments
    /// concurrently. Finally it logs aggregated read totals and the wall-clock span in which
    /// messages were published.
    /// </summary>
    public async Task ImportLogsAsync(
        SimulationStartupOptions options,
        SimulationProgress simProgress,
        List<SimulationAgentEnvironment> simEnvs,
        IMessageQueueClient? messageQueue,
        CancellationToken cancel
    )
    {
        // Log file name to list of messages that have been published and the time range
        var logSourcesFirstPublishAt = new ConcurrentDictionary<ILogSource, (
            ulong Count,
            DateTime EarliestPublishedAt,
            DateTime LatestPublishedAt
        )>(ILogSourceComparer.Instance);

        simProgress.OnLogSourceCompleted += (_, args) =>
        {
            // When a source completed without publishing anything, the lookup leaves the default
            // tuple, so the message count logged is 0.
            logSourcesFirstPublishAt.TryGetValue(args.LogSource, out var first);

            var result = new PollFileResultsTotal(args.LogSourcePollResult);

            Logger.LogInformation("[{completedLogSources} of {totalLogSources} complete] {fileName} in {totalTime} ({totalLines} lines, {totalMessages} messages, {totalSize}, {avgRate})", args.CompletedSources, args.TotalSources, args.LogSource.FileName, result.ActivePollingTime, result.TotalLinesRead, first.Count, result.TotalSizeString(), result.RatePerSecondString());
        };

        simProgress.OnLogMessagePublished += (_, args) =>
        {
            var now = Clock.Default.UtcNow;

            // The first message of a source adds (1, now, now). Later ones increment the count and
            // widen the earliest and latest times.
            var stats = logSourcesFirstPublishAt.AddOrUpdate(
                args.LogSource,
                _ => (1ul, now, now),
                (__, stats) => (stats.Count + 1, DateTimeHelper.Min(now, stats.EarliestPublishedAt), DateTimeHelper.Max(now, stats.LatestPublishedAt))
            );

            // This holds for a source's first message, because the new entry holds now as its
            // earliest time. The "started" line then reports how many sources have published so
            // far.
            if (stats.EarliestPublishedAt == now)
            {
                Logger.LogInformation("[{startedLogSources} of {totalLogSources} started] {fileName}", logSourcesFirstPublishAt.Count, simProgress.TotalSources(), args.LogSource.FileName);
            }
        };

        var timer = Stopwatch.StartNew();

        Logger.LogInformation("Finding log sources");

        // Sources must be registered before totals are computed, because AllLogSources and
        // TotalSources read what registration found.
        await Task.WhenAll(simEnvs
            .Select((SimulationAgentEnvironment simEnv) => simEnv.RegisterLogSourcesAsync(Logger, cancel))
        );

        ulong totalBytesRead = 0;

        foreach (var logSource in simEnvs.SelectMany(x => x.AllLogSources()).OrderBy(x => x.LogSource.FileName))
        {
            // Sums the file sizes of every registered source across all environments for the
            // "Found" line.
            totalBytesRead += (ulong)logSource.FileSizeBytes;
        }

        Logger.LogInformation("Found {totalLogSources} log sources in {totalTime} ({totalSize})", simProgress.TotalSources(), timer.Elapsed, FormatFileSize(totalBytesRead));

        if (options.ListSourcesAndExit) return;

        // The topology has to be accepted before any log message is imported. If every retry
        // fails, the import is skipped and the method returns normally. Nothing is sent when
        // publishing is off.
        if (!options.DisablePublishing && !await PublishSimulationTopologyAsync(options, messageQueue, simEnvs, cancel)) return;

        Logger.LogInformation("Importing log sources");

        // One import task per environment. Each returns its poll results, which are combined once
        // all tasks finish.
        var logImportTasks = new List<Task<List<PollFileResult>>>();

        foreach (var simEnv in simEnvs)
        {
            logImportTasks.Add(simEnv.ImportLogSourcesAsync(messageQueue, cancel));
        }

        await Task.WhenAll(logImportTasks).ConfigureAwait(false);

        timer.Stop();

        // Reading Result is non-blocking here, because WhenAll above has already completed every
        // task.
        var importTotal = new PollFileResultsTotal(logImportTasks.SelectMany(x => x.Result));

        Logger.LogInformation("Done importing all logs in {totalTime} ({totalLines} lines, {totalSize}, {avgRate})", timer.Elapsed, importTotal.TotalLinesRead, importTotal.TotalSizeString(), importTotal.RatePerSecondString());

        // This is the time when the filtered logs are actually delivered, not the underlying log message time stamps so it might differ quite a bit
        // since most log files start before the specified time range (closed under-range with interval 'A' only)

        ulong publishCount = 0;

        DateTime? earliestPublishTime = default;
        DateTime? latestPublishTime = default;

        // Folds the per-source statistics into a total count and the overall earliest and latest
        // publish times. The times stay null when nothing was published.
        foreach (var stats in logSourcesFirstPublishAt.Values)
        {
            publishCount += stats.Count;
            earliestPublishTime = DateTimeHelper.Min(earliestPublishTime, stats.EarliestPublishedAt);
            latestPublishTime = DateTimeHelper.Max(latestPublishTime, stats.LatestPublishedAt);
        }

        Logger.LogInformation("Published {total} total log messages (not batches) between {start} and {end} UTC", publishCount, earliestPublishTime, latestPublishTime);
    }

    /// <summary>
    /// Builds one process key for every defined process across all environments and sends them with
    /// the agent key and product version as a node configuration update. It waits up to 15 seconds
    /// for each reply and returns true on the first non-null reply without an exception. After the
    /// backoff allows no more retries, it writes an error and returns false.
    /// </summary>
    private async Task<bool> PublishSimulationTopologyAsync(SimulationStartupOptions options, IMessageQueueClient? messageQueue, List<SimulationAgentEnvironment> simEnvs, CancellationToken cancel)
    {
        Logger.LogInformation("Sending simulation topology");

        // The topology must always be sent to each simulation's RabbitMQ vhost so that the background service,
        // user analytics, and any other feature that depends on it can function correctly.
        var processKeys = simEnvs
            .SelectMany(e => e.AgentEnv.TableauServer!.DefinedProcesses.All)
            .Select(p => new SeldavexProcessKey(p));

        var topologyUpdate = new NodeConfigurationUpdateMessage(options.AgentSettings.AgentKey, options.SeldavexVersion, processKeys);

        // Allows at most 10 attempts. The backoff object counts the tries and computes the wait
        // between them.
        var retryBackoff = new RetryBackoff(MaxAllowedTries: 10);
        
        while (true)
        {
            NodeConfigurationUpdateResponse? resp = null;
            Exception? nodeConfigUpdateException = null;
            
            try
            {
                Logger.LogInformation("Publishing simulation topology from agent {agentKey} and Seldavex Version {seldavexVersion}. Total node processes: {nodeProcessCount}, Attempt: {attempt}", topologyUpdate.AgentKey, topologyUpdate.SeldavexVersion.GetProductVersionDecimal(), topologyUpdate.NodeProcesses.Count, retryBackoff.TryCount);
                resp = await messageQueue!.GetResponseAsync<NodeConfigurationUpdateMessage, NodeConfigurationUpdateResponse>(topologyUpdate, TimeSpan.FromSeconds(15), cancel).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                nodeConfigUpdateException = ex;
            }
            
            // A reply counts only when it is non-null and no exception was raised. A timeout that
            // yields null is retried like a failure.
            if (resp != null && nodeConfigUpdateException == null) break;

            if (!retryBackoff.CanRetry)
            {
                Output.WriteErrorLine($"Problem encountered while updating the simulation topology. Server response was null or an error occurred after {retryBackoff.MaxAllowedTries} attempts.", nodeConfigUpdateException);
                return false;
            }
            
            // The wait computed here is only printed. The actual delay comes from
            // WaitForRetryAsync below.
            var delayTime = retryBackoff.CalculateRetryWaitTime();
            Output.WriteLine($"Attempt {retryBackoff.TryCount} of {retryBackoff.MaxAllowedTries} to update the simulation topology failed. Waiting {delayTime} before trying again.");
            
            await retryBackoff.WaitForRetryAsync(cancel);
            
            resp = null;
            nodeConfigUpdateException = null;
        }

        Logger.LogInformation("Topology updated.");
        return true;
    }

    /// <summary>
    /// Steps before the try block return without the end summary: failed validation, a missing
    /// queue and a declined prompt. Once inside the try block, the finally block prints the end
    /// summary on every path, including early returns, cancellation and rethrown errors.
    /// </summary>
    public override async Task ExecuteAsync(CancellationToken cancel)
    {
        if (!TryBuildStartupOptions(out var startupOptions)) return;

        var settings = startupOptions.AgentSettings;

        // Given how TryBuildStartupOptions sets the flags, this equals !DisablePublishing. Graph
        // guesses can only be enabled while publishing is also enabled.
        var publishingEnabled = !startupOptions.DisablePublishing || !startupOptions.DisableGraphGuesses;
        var messageQueue = Services.GetService<IMessageQueueClient>();

        if (publishingEnabled && messageQueue is null)
        {
            Output.WriteErrorLine("No message queue connection is configured." + Environment.NewLine + "Use --no-publish or add the MQ configuration.");
            return;
        }

        // Without publishing, a no-op client takes the place of any configured one, so the later
        // calls on messageQueue work without a connection.
        if (!publishingEnabled)
        {
            messageQueue = NoopMessageQueueClient.Instance; // NoOp queue
        }

        DateTimeOffset startTime = Clock.Default.Now;
        
        PrintStartJobSummary(startupOptions, startTime);

        // With --non-interactive the run starts right after the banner. Otherwise the user must
        // confirm, and the default answer is yes.
        if (!_nonInteractive && !PromptYesNo("Start?", defaultValue: true)) return;

        // Overriding configuration to simulate faster log reads
        settings.Background = new AgentBackgroundConfiguration(settings, settings.Background)
        {
            LogParsing = new LogParsingConfiguration(settings, settings.Background.LogParsing)
            {
                DelayInFileRead = TimeSpan.Zero,
                NumberOfLinesPerChunk = 1000
            }
        };

        var timer = Stopwatch.StartNew();

        // A single speed controller is shared by all environments. Its observed minimum and
        // maximum message timestamps feed the end summary.
        var speedController = new SimulationSpeedController(startupOptions.PlaybackSpeedMultiplier, Logger);

        try
        {
            // Unordered mode shares one coordinator instance. Ordered mode creates a new
            // coordinator that lines up message timestamps across the environments.
            var simCoordinator = (ISimulationCoordinator)(startupOptions.UnorderedRouting
                ? UnorderedSimulationCoordinator.Instance // Parallel speed - no coordination delays
                : new OrderedSimulationCoordinator()); // Time-ordered speed - coordinate minimum timestamps across simulations

            var simProgress = new SimulationProgress();
            var simEnvs = SimulationAgentEnvironment.FromStartupOptions(startupOptions, simCoordinator, speedController, simProgress);

            if (cancel.IsCancellationRequested) return;
            // The queue client is started only after the environments exist and cancellation was
            // not requested.
            await messageQueue.StartAsync(cancel);

            Logger.LogInformation("Verifying director status");

            // Polls every 5 seconds and never gives up. Only cancellation ends the wait. A null
            // reply means the director is not ready, and so does any state other than running in
            // Master mode. With nothing published there is nobody to ask, so the wait is skipped.
            while (publishingEnabled)
            {
                var directorStatus = await messageQueue
                    .GetResponseAsync<PowerToolsServerStatusRequest, PowerToolsServerStatusInfo>(new PowerToolsServerStatusRequest(), SYSTEM_STATUS_RESPONSE_TIMEOUT, cancel)
                    .ConfigureAwait(false);

                Logger.LogInformation("Director status: {@status}", directorStatus);

                // Proceeds only when a reply says Running in Master mode. A null reply or any
                // other status or mode waits STATUS_DELAY and asks again.
                if (directorStatus is not null && directorStatus.Status == PowerToolsServerStatus.Running && directorStatus.RunMode == PowerToolsServerRunMode.Master)
                {
                    break;
                }

                Logger.LogInformation("Waiting {delay} for director to become available.", STATUS_DELAY);
                await Task.Delay(STATUS_DELAY, cancel).ConfigureAwait(false);
            }

            Logger.LogInformation("Verifying RMT Server background status");

            // Also waits without limit. A missing reply is treated as NotInstalled, and only
            // Enabled ends the loop. Skipped, like the director wait, when nothing is published.
            while (publishingEnabled)
            {
                // Falls back to NotInstalled when no reply arrives.
                var masterBackgroundStatus = MasterBackgroundStatus.NotInstalled;

                var masterBackgroundStatusResp = await messageQueue
                    .GetResponseAsync<BackgroundStatusRequest, BackgroundStatusResponse>(new BackgroundStatusRequest(), SYSTEM_STATUS_RESPONSE_TIMEOUT, cancel)
                    .ConfigureAwait(false);

                masterBackgroundStatus = masterBackgroundStatusResp?.Status ?? MasterBackgroundStatus.NotInstalled;

                Logger.LogInformation("RMT Server background status: {status}", masterBackgroundStatus);

                if (masterBackgroundStatus == MasterBackgroundStatus.Enabled)
                {
                    break; // All services are up
                }

                Logger.LogInformation("Waiting {delay} for RMT Server background to become available.", STATUS_DELAY);
                await Task.Delay(STATUS_DELAY, cancel).ConfigureAwait(false);
            }

            // Graph guesses are sent and awaited before any log import starts.
            await SendGraphGuessesAsync(startupOptions, simEnvs, messageQueue, cancel);

            if (cancel.IsCancellationRequested) return;

            await ImportLogsAsync(startupOptions, simProgress, simEnvs, messageQueue, cancel);
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, "Error running simulation command.");
            // The error is logged and then rethrown unchanged, so callers still see the failure
            // after the end summary prints.
            throw;
        }
        finally
        {
            timer.Stop();

            DateTimeOffset endTime = Clock.Default.Now;
            var runTime = new DateTimeOffsetRange(startTime, endTime);

            PrintEndJobSummary(startupOptions, speedController, runTime, timer.Elapsed);
        }
    }

    /// <summary>
    /// Accepts any object so that both the ulong byte totals and the decimal rates can be
    /// formatted. Null is treated as 0. The custom file size format is tried first, and any
    /// formatting exception falls back to the value's ToString.
    /// </summary>
    internal static string FormatFileSize(object? bytes)
    {
        bytes ??= 0;

        try
        {
            return string.Format(FileSizeFormatter.GetFormatter(), "{0:fs:F2}", bytes);
        }
        catch (Exception)
        {
            return bytes.ToString();
        }
    }

    /// <summary>
    /// Totals one or many poll results for the progress lines. Sizes and rates are exposed only as
    /// formatted strings.
    /// </summary>
    private sealed class PollFileResultsTotal
    {
        public ulong TotalLinesRead { get; }
        private ulong TotalBytesRead { get; }
        /// <summary>
        /// Only results whose total time exceeds their routing time add to this value. For example,
        /// 10s total with 4s routing adds 6s, while 3s total with 5s routing adds nothing.
        /// </summary>
        public TimeSpan ActivePollingTime { get; } // Total time minus routing
        private TimeSpan TotalTime { get; }
        private TimeSpan TotalRoutingTime { get; }

        /// <summary>
        /// Used for a single completed log source. A null result leaves every total at zero.
        /// </summary>
        public PollFileResultsTotal(PollFileResult? result)
        {
            if (result is not null)
            {
                TotalLinesRead = result.TotalLinesRead;
                TotalBytesRead = result.TotalBytesRead;
                TotalTime = result.TotalTime;
                TotalRoutingTime = result.RoutingTime;

                if (result.TotalTime > result.RoutingTime)
                {
                    ActivePollingTime = result.TotalTime - result.RoutingTime;
                }
            }
        }

        /// <summary>
        /// Used for the final import summary. Null results are skipped, and each total is summed
        /// over the rest.
        /// </summary>
        public PollFileResultsTotal(IEnumerable<PollFileResult?>? results)
        {
            if (results is not null)
            {
                foreach (var result in results.ExceptNulls())
                {
                    TotalBytesRead += result.TotalBytesRead;
                    TotalLinesRead += result.TotalLinesRead;
                    TotalTime += result.TotalTime;
                    TotalRoutingTime += result.RoutingTime;

                    if (result.TotalTime > result.RoutingTime)
                    {
                        ActivePollingTime += result.TotalTime - result.RoutingTime;
                    }
                }
            }
        }

        public string TotalSizeString() => FormatFileSize(TotalBytesRead);
        
        public string RatePerSecondString() => FormatFileSize(BytesPerSecond()) + "/sec";

        /// <summary>
        /// Divides total bytes by active polling seconds. For example, 6,000,000 bytes over 6s
        /// gives 1,000,000 bytes per second. When active time is zero it returns 0 rather than
        /// dividing by zero.
        /// </summary>
        private decimal BytesPerSecond()
        {
            decimal result = 0;

            if (ActivePollingTime.TotalSeconds > 0)
            {
                result = TotalBytesRead / (decimal)ActivePollingTime.TotalSeconds;
            }

            return result;
        }
    }
}
