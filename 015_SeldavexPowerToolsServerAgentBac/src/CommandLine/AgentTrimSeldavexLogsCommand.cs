/*
 * Trims raw Seldavex server logs into a reduced, time-filtered log set in a versioned output
 * folder, for later use by the Agent simulation. The command-line option callbacks fill the raw
 * input fields. TryBuildSimulationStartupOptions then validates them into a
 * SimulationStartupOptions and a source-to-output directory mapping. ExecuteAsync feeds those
 * options through simulation environments that read each log source without publishing anything.
 * It then copies config folders and adds placeholder process folders under the same mapping.
 * TryBuildSimulationStartupOptions must run first, because it sets _versionSpecificOutputDir,
 * which every later step and both summaries read.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Abstractions;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Seldavex.PowerTools.Globalization;
using Seldavex.PowerTools.Server.Agent.Background.Simulation;
using Seldavex.PowerTools.Server.Agent.Configuration;
using Seldavex.PowerTools.Server.Agent.LogMonitoring;
using Seldavex.PowerTools.Server.Agent.LogTracking;
using Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.CommandLine;
using Seldavex.PowerTools.Server.Common.Diagnostics;
using Seldavex.PowerTools.Server.Common.Messaging;
using Seldavex.PowerTools.Versioning;

namespace Seldavex.PowerTools.Server.Agent.Background.CommandLine
{
    /// <summary>
    /// Developer-only command that needs configuration directory access but no database access. It
    /// keeps parsed input in instance fields between option parsing and ExecuteAsync.
    /// </summary>
    public class AgentTrimSeldavexLogsCommand : BaseCommand
    {
        /// <summary>
        /// Option names without the leading dashes; error messages prepend "--" to them.
        /// </summary>
        private const string VERSION_ARG_NAME = "version";
        private const string SELDAVEX_LOGS_DIR_ARG_NAME = "seldavex-logs-dir";
        private const string OUTPUT_DIR_ARG_NAME = "output";
        private const string START_ARG_NAME = "start";
        private const string END_ARG_NAME = "end";
        private const string OFFSET_ARG_NAME = "offset";

        /// <summary>
        /// Two-digit month, day, hour and minute, so runs started in different minutes of the same
        /// version get separate output folders.
        /// </summary>
        private const string OUTPUT_DIR_TIMESTAMP_FORMAT = "yyyyMMdd-HHmm";

        // Command line only
        private bool _nonInteractive;

        // Input flags
        private bool _enableLogFileTracking;
        /// <summary>
        /// Raw option strings are kept unparsed here; validation and conversion happen only in
        /// TryBuildSimulationStartupOptions.
        /// </summary>
        private string _rawProductVersionInput;
        private string _rawStartInput;
        private string _rawEndInput;
        private string _outputRootDir;
        /// <summary>
        /// Set only by TryBuildSimulationStartupOptions, as the output root joined with
        /// "&lt;version&gt;-&lt;timestamp&gt;". It stays null if validation fails before that
        /// point.
        /// </summary>
        private string _versionSpecificOutputDir;
        private string _seldavexLogsDir;
        private string _rawOffsetInput;

        public override string CommandName { get; } = "trim-seldavex-logs";
        public override bool RequiresConfigurationDirectoryAccess { get; } = true;
        public override bool IsDeveloperCommand { get; } = true;

        public AgentTrimSeldavexLogsCommand(
            IServiceProvider services,
            IRmtApplicationEnvironment appEnvironment,
            IFileSystem fileSystem,
            ICommandInput input,
            ILoggerFactory loggerFactory,
            IMetricsLogger metricsLogger,
            ICommandOutputWriter output = null)
            : base(services, appEnvironment, fileSystem, input, loggerFactory, metricsLogger, output)
        {
            // Makes both the node sub-directory prompt and the final "Start?" prompt answer yes
            // automatically.
            Options.Add("non-interactive", "Do not ask for any confirmations.", _ => _nonInteractive = true);

            // Chooses between the registered file history serializer factory and the in-memory one
            // in TryBuildSimulationStartupOptions.
            Options.Add("tracking", "Enable log file tracking.", _ => _enableLogFileTracking = true);
            Options.Add($"{VERSION_ARG_NAME}=", "Seldavex product version of logs being imported.", i => _rawProductVersionInput = i);
            // The value may hold several paths joined by the platform path separator;
            // UserInputAsDirectoryPathList splits it later.
            Options.Add($"{SELDAVEX_LOGS_DIR_ARG_NAME}=",
                $"Path(s) to the directory containing the Seldavex logs to import. Use {Path.PathSeparator} to separate multiple paths.",
                k => _seldavexLogsDir = k);
            // The value is later used as a single root passed to Path.Join, not split into a list.
            Options.Add($"{OUTPUT_DIR_ARG_NAME}=",
                $"Path(s) to the directory for trimmed logs. Use {Path.PathSeparator} to separate multiple paths.",
                m => _outputRootDir = m);
            Options.Add($"{START_ARG_NAME}=", "Start date/time to filter logs. Only messages >= this timestamp will be imported.", p => _rawStartInput = p);
            Options.Add($"{END_ARG_NAME}=", "End date/time to filter logs. Only messages <= this timestamp will be imported.", s => _rawEndInput = s);
            // The value is read as a double number of milliseconds, so fractions are allowed; for
            // example "1500" becomes a 1.5 second offset.
            Options.Add($"{OFFSET_ARG_NAME}=", "Offset in milliseconds to add to all log timestamps. Applied after filtering with --start or --end.", t => _rawOffsetInput = t);
        }

        public override string CommandShortDesc { get; } = "Trims raw Seldavex logs into what the Agent simulation command needs to consume.";
        public override bool RequiresDatabaseAccess { get; }

        /// <summary>
        /// Returns the timestamp itself, or the text "∞" when the bound is missing or equals one of
        /// the extreme values treated as unbounded. For example, an omitted --start is null and
        /// prints as ∞ in the start summary.
        /// </summary>
        private static object DateTimeOrInfinity(DateTimeOffset? value)
        {
            if (value != null
                && value != DateTimeOffset.MinValue
                && value != DateTimeOffset.MaxValue
                && value.Value.UtcDateTime != DateRangeHelper.MaxDateRangeUtc.StartDate
                && value.Value.UtcDateTime != DateRangeHelper.MaxDateRangeUtc.EndDate)
            {
                return value.Value;
            }

            return "∞";
        }

        /// <summary>
        /// Builds the options object before any validation, so startupOptions is non-null even when
        /// this returns false. Each failed check writes one error line and stops at the first
        /// problem. The startTime argument only names the output folder.
        /// </summary>
        private bool TryBuildSimulationStartupOptions(out SimulationStartupOptions startupOptions, DateTimeOffset startTime)
        {
            var agentSettings = Services.GetRequiredService<ISetupSettings>();
            var fileIgnoreTracker = Services.GetRequiredService<IFileIgnoreTracker>();
            var serverUrlParser = Services.GetRequiredService<ITableauServerUrlParser>();
            var seldavexConfigReader = Services.GetRequiredService<ITableauConfigReader>();
            var taskDelayer = Services.GetRequiredService<ITaskDelayer>();
            var transientErrorDetector = Services.GetRequiredService<ITransientErrorDetector>();
            var appEnvironment = Services.GetRequiredService<IRmtApplicationEnvironment>();
            var fileSystem = Services.GetRequiredService<IFileSystem>();
            var loggerFactory = Services.GetRequiredService<ILoggerFactory>();

            // With --tracking off, file history uses MemoryFileHistorySerializerFactory.Instance
            // instead of the service registered in the container.
            var fileHistorySerializerFactory = _enableLogFileTracking ? Services.GetRequiredService<IFileHistorySerializerFactory>() : MemoryFileHistorySerializerFactory.Instance;

            var logReader = new NonHashingLogReader(Logger, NoopMetricsLogger.Instance, agentSettings, fileIgnoreTracker);
            var envFactory = new TableauServerLogEnvironmentFactory(agentSettings, Logger, fileHistorySerializerFactory, serverUrlParser, fileSystem, MetricsLogger);
            startupOptions = new SimulationStartupOptions(appEnvironment, agentSettings, seldavexConfigReader, loggerFactory, MetricsLogger, logReader,
                serverUrlParser, envFactory, transientErrorDetector, taskDelayer, fileSystem);

            // An omitted or blank --seldavex-logs-dir yields a null or empty list, which is
            // rejected here.
            var inputLogDirs = UserInputAsDirectoryPathList(_seldavexLogsDir);
            if (inputLogDirs.IsNullOrEmpty())
            {
                Output.WriteErrorLine($"--{SELDAVEX_LOGS_DIR_ARG_NAME} directory is required", null);
                return false;
            }

            // Any stops at the first path that fails ValidatePathExists, so later paths are not
            // checked.
            if (inputLogDirs.Any(x => ValidatePathExists(x) == false))
            {
                return false;
            }

            if (_outputRootDir.IsNullOrEmpty())
            {
                Output.WriteErrorLine($"--{OUTPUT_DIR_ARG_NAME} directory is required", null);
                return false;
            }

            if (string.IsNullOrEmpty(_rawProductVersionInput))
            {
                Output.WriteErrorLine($"--{VERSION_ARG_NAME} is required", null);
                return false;
            }

            // The version passes two checks: it must parse as a decimal, and FromDecimalVersion
            // must map it to a non-default product version. Each failure has its own message.
            var productVersionDecimal = UserInputAsDecimal(_rawProductVersionInput);
            if (productVersionDecimal == null)
            {
                Output.WriteErrorLine($"--{VERSION_ARG_NAME} must be a valid MAJOR.MINOR product version", null);
                return false;
            }

            var productVersion = productVersionDecimal.Value.FromDecimalVersion();
            if (productVersion == default)
            {
                Output.WriteErrorLine($"--{VERSION_ARG_NAME} value is not supported. " + $"Value: {_rawProductVersionInput}", null);
                return false;
            }

            startupOptions.SeldavexVersion = productVersion;

            // For example, root "out" gives "out/<version>-<yyyyMMdd-HHmm>", where the timestamp
            // comes from the command's start time.
            _versionSpecificOutputDir = Path.Join(_outputRootDir,
                $"{startupOptions.SeldavexVersion}-{startTime.ToString(OUTPUT_DIR_TIMESTAMP_FORMAT)}");

            var sourceAndOutputDirMapping = new Dictionary<string, string>();

            // Check if there are node1 & node2 sub-directories
            if (inputLogDirs.Count == 1)
            {
                // Only when exactly one logs directory is given, its top-level children whose
                // names start with "node" are offered as separate per-node sources.
                var subdirectoriesForSeldavexLogs = Directory
                    .EnumerateDirectories(inputLogDirs[0], "node*", SearchOption.TopDirectoryOnly).ToList();

                if (subdirectoriesForSeldavexLogs.Count > 0)
                {
                    Output.WriteLine("Detected node sub-directories: {nodes}", subdirectoriesForSeldavexLogs.Select(Path.GetFileName));
                    // Once accepted, the single input directory is replaced by its node
                    // sub-directories. Each node maps to the same relative path under the
                    // versioned output, found by an ordinal replace of the raw --seldavex-logs-dir
                    // text, for example "logs/node1" becomes "<versioned output>/node1".
                    if (_nonInteractive || PromptYesNo("Use these directories as the --seldavex-logs-dir?"))
                    {
                        Guard.AgainstNull(_seldavexLogsDir, nameof(_seldavexLogsDir));
                        inputLogDirs.Clear();
                        foreach (var dir in subdirectoriesForSeldavexLogs)
                        {
                            // Update the source-destination mapping manually because we detected source
                            // directories differently than flowed into this cmd
                            sourceAndOutputDirMapping.Add(dir, dir.Replace(_seldavexLogsDir, _versionSpecificOutputDir, StringComparison.Ordinal));
                        }
                        // And update the list of source directories 
                        inputLogDirs.AddRange(subdirectoriesForSeldavexLogs);
                    }
                }
            }

            // Runs when no node sub-directories were found or the user declined them. Trailing
            // separators are trimmed first so that "logs/" still yields the folder name "logs"
            // rather than an empty name. Dictionary.Add throws if the same input path appears
            // twice.
            if (sourceAndOutputDirMapping.Count == 0)
            {
                foreach (var dir in inputLogDirs)
                {
                    sourceAndOutputDirMapping.Add(dir, Path.Join(_versionSpecificOutputDir,
                        Path.GetFileName(dir.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar))));
                }
            }

            // Only the mapping keys become log dirs; when no node sub-directories are used, each
            // given --seldavex-logs-dir path is mapped to a folder of the same name in the output.
            startupOptions.SeldavexLogDirs.AddRange(sourceAndOutputDirMapping.Keys.ToList());
            // The copy and dummy-directory steps in ExecuteAsync reuse this mapping, so they work
            // on exactly the same source and output pairs as the trim.
            startupOptions.SourceAndOutputDirMapping = sourceAndOutputDirMapping;

            // Both bounds are optional; a null bound leaves that side of the range open. Text that
            // does not parse is an error rather than being ignored.
            DateTimeOffset? startRange = null;
            if (!string.IsNullOrEmpty(_rawStartInput))
            {
                startRange = UserInputAsDateTimeOffset(_rawStartInput);
                if (startRange == null)
                {
                    Output.WriteErrorLine($"--{START_ARG_NAME} value is not a valid date/time. " + $"Value: {_rawStartInput}", null);
                    return false;
                }
            }

            DateTimeOffset? endRange = null;
            if (!string.IsNullOrEmpty(_rawEndInput))
            {
                endRange = UserInputAsDateTimeOffset(_rawEndInput);
                if (endRange == null)
                {
                    Output.WriteErrorLine($"--{END_ARG_NAME} value is not a valid date/time. " + $"Value: {_rawEndInput}", null);
                    return false;
                }
            }

            startupOptions.FilterLogTimeRange = new DateTimeOffsetRange(startRange, endRange);

            // Without --offset the offset stays zero, so timestamps are written unchanged.
            var offset = TimeSpan.Zero;
            if (!string.IsNullOrEmpty(_rawOffsetInput))
            {
                var offsetMilliseconds = UserInputAsDouble(_rawOffsetInput);
                if (offsetMilliseconds == null)
                {
                    Output.WriteErrorLine($"--{OFFSET_ARG_NAME} value is not a valid number. " + $"Value: {_rawOffsetInput}", null);
                    return false;
                }
                offset = TimeSpan.FromMilliseconds((double) offsetMilliseconds);
            }
            startupOptions.LogTimeOffset = offset;

            // Nothing is published, and entries are routed without ordering, which matches the
            // UnorderedSimulationCoordinator used in ExecuteAsync.
            startupOptions.DisablePublishing = true;
            startupOptions.UnorderedRouting = true;

            return true;
        }

        /// <summary>
        /// The steps run in order: validate, show the plan, confirm, register sources, trim, copy
        /// config folders, add dummy folders, write summary.txt. Copying and dummy creation inspect
        /// the output folders that trimming produced, so they must follow it.
        /// </summary>
        public override async Task ExecuteAsync(CancellationToken cancel)
        {
            // A single start time names the output folder and is reported as the start in both
            // summaries.
            var startTime = Clock.Default.Now;
            var totalTime = Stopwatch.StartNew();

            // Returning here happens before the try block, so no end summary is printed for
            // invalid input.
            if (!TryBuildSimulationStartupOptions(out var startupOptions, startTime))
            {
                // No options are available, so we can't continue
                return;
            }

            PrintStartJobSummary(startupOptions, startTime, _versionSpecificOutputDir);

            // Prompt user before continuing
            if (!_nonInteractive && !PromptYesNo("Start?")) return;

            // The speed controller tracks the smallest and largest message timestamps seen, which
            // both summaries report as the imported range.
            var progress = new SimulationProgress();
            var speedController = new SimulationSpeedController(0, Logger);
            ISimulationCoordinator coordinator = UnorderedSimulationCoordinator.Instance;

            try
            {
                // One simulation environment is created per node. Each writes its trimmed output
                // under _versionSpecificOutputDir.
                var simEnvs = SimulationAgentEnvironment.FromStartupOptions(startupOptions, coordinator, speedController, progress, _versionSpecificOutputDir);

                // Returning here, or at any later point, still runs the finally block, so the end
                // summary is printed.
                if (cancel.IsCancellationRequested) return;

                Output.WriteLine("Registering log sources from {simEnvCount} node(s).", simEnvs.Count);
#pragma warning disable AsyncToSynchronousAnalyzer
                // All environments register their log sources concurrently, and importing starts
                // only after every registration has finished.
                await Task.WhenAll(simEnvs.Select(simEnv => simEnv.RegisterLogSourcesAsync(Logger, cancel)));
#pragma warning restore AsyncToSynchronousAnalyzer

                Output.WriteLine("Trimming log entries from {simEnvCount} node(s).", simEnvs.Count);
                var logTrimTimer = Stopwatch.StartNew();
                var readLogTasks = new List<Task<List<PollFileResult>>>(simEnvs.Count);

                foreach (var simEnv in simEnvs)
                {
                    // Each environment imports with NoopMessageQueueClient.Instance, so reading
                    // the sources only produces the trimmed files and sends no messages.
                    readLogTasks.Add(simEnv.ImportLogSourcesAsync(NoopMessageQueueClient.Instance, cancel));
                }

#pragma warning disable AsyncToSynchronousAnalyzer
                await Task.WhenAll(readLogTasks).ConfigureAwait(false);
#pragma warning restore AsyncToSynchronousAnalyzer
                logTrimTimer.Stop();
                Output.WriteLine("Trimmed log entries from {simEnvCount} node(s) in {trimTime}.", simEnvs.Count, GetTimeElapsedString(logTrimTimer));

                Output.WriteLine("Copying the corresponding seldavex config files.");
                // Runs after the import so that the existence check inside can see which process
                // folders received trimmed logs.
                CopyConfigDirectories(startupOptions.SourceAndOutputDirMapping);

                Output.WriteLine("Creating dummy directories as needed.");
                CreateDummyProcessDirs(startupOptions.SourceAndOutputDirMapping);

                // The summary file is written only when every step above succeeds. The console end
                // summary in finally is printed even after an exception.
                await WriteFileTrimSummary(startupOptions, speedController, new DateTimeOffsetRange(startTime, Clock.Default.Now), totalTime.Elapsed, cancel);
            }
            finally
            {
                totalTime.Stop();
                // The end time is taken again here, so after a failure it reflects when the
                // failure happened.
                PrintEndJobSummary(startupOptions, speedController, new DateTimeOffsetRange(startTime, Clock.Default.Now), totalTime.Elapsed);
            }
        }

        /// <summary>
        /// Formats elapsed time as hours, minutes, seconds and hundredths. For example, 83,456 ms
        /// gives "00:01:23.45", because 456 / 10 = 45. Whole days are not shown, since
        /// TimeSpan.Hours only ranges from 0 to 23.
        /// </summary>
        private string GetTimeElapsedString(Stopwatch timer)
        {
            var elapsed = timer.Elapsed;
            return $"{elapsed.Hours:00}:{elapsed.Minutes:00}:{elapsed.Seconds:00}.{elapsed.Milliseconds / 10:00}";
        }

        /// <summary>
        /// For each source root, looks at each top-level process folder and copies its "config*"
        /// sub-folders into the matching output location. Existing files there are overwritten and
        /// sub-folders are copied recursively.
        /// </summary>
        private void CopyConfigDirectories(Dictionary<string, string> sourceAndOutputDirMapping)
        {
            foreach (var entry in sourceAndOutputDirMapping)
            {
                var rootOutDirectory = entry.Value;
                var rootDirectory = entry.Key;
                var directories = Directory.EnumerateDirectories(rootDirectory, "*", SearchOption.TopDirectoryOnly).ToList();

                foreach (var directory in directories)
                {
                    // The destination keeps the folder's path relative to the source root, for
                    // example "<source>/vizqlserver_1" becomes "<output>/vizqlserver_1".
                    var outDirectoryPath = GetDestinationDirectoryPath(directory, rootDirectory, rootOutDirectory);
                    var outDirectory = new DirectoryInfo(outDirectoryPath);

                    // create folder only if we have at least one log for that folder, otherwise AC wont read the server state
                    if (outDirectory.Exists || outDirectory.Name.Contains("tabadminagent", StringComparison.Ordinal))
                    {
                        // A process folder with no "config*" children adds nothing to the output.
                        var configDirs = Directory.EnumerateDirectories(directory, "config*", SearchOption.TopDirectoryOnly).ToList();

                        if (configDirs.Count > 0)
                        {
                            foreach (var configDir in configDirs)
                            {
                                DirectoryHelper.CopyDirectoryWithFiles(configDir, GetDestinationDirectoryPath(configDir, rootDirectory, rootOutDirectory),
                                    overwrite: true, recursive: true);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Ordinal text replacement of every occurrence of sourceRoot in source, not a path-aware
        /// rebase. It relies on source starting with sourceRoot exactly as written in the mapping.
        /// </summary>
        private static string GetDestinationDirectoryPath(string source, string sourceRoot,
            string targetRoot)
        {
            return source.Replace(sourceRoot, targetRoot, StringComparison.Ordinal);
        }

        // Create dummy dirs for empty yaml process states
        private void CreateDummyProcessDirs(Dictionary<string, string> sourceAndOutputDirMapping)
        {
            // Makes sure each output root contains a folder for every expected process type.
            // Missing types get an empty placeholder folder with a logs sub-folder.
            // Directory.EnumerateDirectories needs each output root to exist already.
            foreach (var dir in sourceAndOutputDirMapping.Values)
            {
                var outputDirs = Directory.EnumerateDirectories(dir, "*", SearchOption.TopDirectoryOnly).ToList();
                // A fresh list per output root, so each root is checked against the full set of
                // process names.
                var expectedDirs = new List<string>
                {
                    "backgrounder",
                    "dataserver",
                    "gateway",
                    "hyper",
                    "tabadminagent",
                    "vizportal",
                    "vizqlserver"
                };

                foreach (var outputDir in outputDirs)
                {
                    var currentDir = new DirectoryInfo(outputDir);
                    // Keeping only letters turns "vizqlserver_1" into "vizqlserver". List.Remove
                    // drops that one entry if present and ignores names that are not on the list.
                    expectedDirs.Remove(new string(currentDir.Name.Where(char.IsLetter).ToArray())); // Remove the "_#" on the dir name
                }

                foreach (var remainingExpectedDir in expectedDirs)
                {
                    // For example, a missing "hyper" gets "hyper_0.dummy/logs". A failure to
                    // create it is only logged at information level and does not stop the command.
                    var dummyProcessLogDir = remainingExpectedDir + "_0.dummy";
                    if (!DirectoryHelper.CreateDirectoryWithFullControlAccess(Path.Combine(dir, dummyProcessLogDir, "logs")))
                    {
                        Logger.LogInformation("Could not create dummy directory {dummyDirName}", dummyProcessLogDir);
                    }
                }
            }
        }

        /// <summary>
        /// Prints the validated plan before the "Start?" prompt. Missing or extreme range bounds
        /// appear as ∞ through DateTimeOrInfinity.
        /// </summary>
        private void PrintStartJobSummary(SimulationStartupOptions startupOptions, DateTimeOffset startTime, string outputDirectory)
        {
            Output.WriteLine("Trim Seldavex Logs starting...\r\n"
                             + " Seldavex Version : {seldavexProductVersion}\r\n"
                             + "     Seldavex Dir : {seldavexLogDirs}\r\n"
                             + "       Output Dir: {outputDirectory}\r\n"
                             + " Timestamp Range : {filterLogTimeStart} to {filterLogTimeEnd}\r\n"
                             + "Timestamp Offset : {logTimeOffset}\r\n"
                             + "         Started : {startTime}",
                startupOptions.SeldavexVersion.GetProductVersionDecimal().ToString(PTCulture.Default),
                startupOptions.SeldavexLogDirs,
                outputDirectory,
                DateTimeOrInfinity(startupOptions.FilterLogTimeRange.Start),
                DateTimeOrInfinity(startupOptions.FilterLogTimeRange.End),
                startupOptions.LogTimeOffset,
                startTime);
        }

        private void PrintEndJobSummary(
            SimulationStartupOptions startupOptions,
            SimulationSpeedController speedController,
            DateTimeOffsetRange startAndEndTime,
            TimeSpan totalDuration)
        {
            Output.WriteLine(
                "Trim Seldavex Logs ended.\r\n" +
                "\r\n" +
                "  Imported Timestamp Range : {minLogTimestamp} to {maxLogTimestamp} UTC\r\n" +
                "                             (Includes offset of {logTimeOffset})\r\n" +
                "          Output Directory : {outputDir}\r\n" +
                "                   Started : {startTime}\r\n" +
                "                     Ended : {endTime}\r\n" +
                "                  Duration : {duration}", // A trailing CRLF will confuse listeners, use only LF
                speedController.MinMessageTimestamp,
                speedController.MaxMessageTimestamp,
                startupOptions.LogTimeOffset,
                _versionSpecificOutputDir,
                startAndEndTime.Start,
                startAndEndTime.End,
                totalDuration);
        }

        /// <summary>
        /// Appends rather than overwrites, so a second run in the same minute with the same version
        /// adds another block to the same summary.txt.
        /// </summary>
        private async Task WriteFileTrimSummary(
            SimulationStartupOptions startupOptions,
            SimulationSpeedController speedController,
            DateTimeOffsetRange startAndEndTime,
            TimeSpan totalDuration,
            CancellationToken cancel)
        {
            // Creates the output folder first, because nothing earlier may have created it, for
            // example if no entries were trimmed.
            DirectoryHelper.CreateDirectoryWithFullControlAccess(_versionSpecificOutputDir);
            await File.AppendAllLinesAsync(
                Path.Combine(_versionSpecificOutputDir ?? string.Empty, "summary.txt"),
                new List<string>
                {
                    "This TSM log set was trimmed automatically using the trim-seldavex-logs command",
                    "------------------------------------------------------------------------------", 
                    $"         Seldavex Version : {startupOptions.SeldavexVersion.GetProductVersionDecimal().ToString(PTCulture.Default)}",
                    $"Imported Timestamp Range : {speedController.MinMessageTimestamp} to {speedController.MaxMessageTimestamp} UTC",
                    $"                           (Includes offset of {startupOptions.LogTimeOffset})",
                    $"        Output Directory : {_versionSpecificOutputDir}",
                    $"                 Started : {startAndEndTime.Start}",
                    $"                   Ended : {startAndEndTime.End}",
                    $"   Trim Command Duration : {totalDuration}",
                    "------------------------------------------------------------------------------"
                },
                cancel);
        }
    }
}
