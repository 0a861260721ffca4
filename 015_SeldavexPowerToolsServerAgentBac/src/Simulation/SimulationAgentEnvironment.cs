/*
 * Builds a simulated agent for one log directory, finds its log files and replays them to a
 * message queue through a chain of routers paced by a shared simulation coordinator. The
 * constructor creates one log environment per log family, plus a performance environment when a
 * perf log directory is given. RegisterLogSourcesAsync must run first: it finds each environment's
 * files in parallel, can drop files whose parsed time span misses the filter range, and registers
 * the kept files with the coordinator and progress. ImportLogSourcesAsync then polls all
 * registered files concurrently and unregisters each one as it finishes. FromStartupOptions
 * creates one instance per configured log directory.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Agent.Background.CommandLine;
using Seldavex.PowerTools.Server.Agent.Background.Logging.ServerMonitoring.Performance;
using Seldavex.PowerTools.Server.Agent.Background.Performance;
using Seldavex.PowerTools.Server.Agent.LogMonitoring;
using Seldavex.PowerTools.Server.Agent.LogTracking;
using Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring;
using Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.ApplicationServer;
using Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.Backgrounder;
using Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.Httpd;
using Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.Hyper;
using Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.VizQL;
using Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.VizQL.Backgrounder;
using Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.VizQL.VizQLServer;
using Seldavex.PowerTools.Server.Common.Diagnostics;
using Seldavex.PowerTools.Server.Common.LogMonitoring;
using Seldavex.PowerTools.Server.Common.LogMonitoring.ApplicationServer;
using Seldavex.PowerTools.Server.Common.LogMonitoring.Httpd;
using Seldavex.PowerTools.Server.Common.LogMonitoring.Hyper;
using Seldavex.PowerTools.Server.Common.LogMonitoring.VizQL;
using Seldavex.PowerTools.Server.Common.Messaging;
using Seldavex.PowerTools.Server.Common.Messaging.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Agent.Background.Simulation
{
    /// <summary>
    /// One instance covers one log directory; several instances can share the same coordinator,
    /// speed controller and progress objects passed in by FromStartupOptions.
    /// </summary>
    public class SimulationAgentEnvironment
    {
        /// <summary>
        /// Shared pacing object: files are registered with it during registration and unregistered
        /// as each one finishes polling.
        /// </summary>
        private readonly ISimulationCoordinator _coordinator;
        private readonly SimulationSpeedController _speedController;
        /// <summary>
        /// Counts total sources at registration and completed sources after each file is polled.
        /// </summary>
        private readonly SimulationProgress _progress;
        private readonly ILogger _logger;
        /// <summary>
        /// Kept files grouped by the generator of the environment that found them; filled once by
        /// RegisterLogSourcesAsync and read by key in ImportLogSourcesAsync.
        /// </summary>
        private readonly Dictionary<LogGenerator, List<LogSourceWithRange>> _sources = new Dictionary<LogGenerator, List<LogSourceWithRange>>();
        /// <summary>
        /// Set only after registration finishes without cancellation; guards against registering
        /// twice and against importing before registering.
        /// </summary>
        private bool _sourcesRegistered;
        private readonly IHttpdAgentLogEnvironment _httpdLogEnv;
        private readonly IHyperAgentLogEnvironment _hyperLogEnv;
        private readonly ITableauApplicationServerAgentLogEnvironment _appServerLogEnv;
        private readonly IBackgrounderAgentLogEnvironment _backgrounderLogEnv;
        private readonly IVizQLServerAgentLogEnvironment _vizQLServerLogEnv;
        private readonly IDataServerVizQLAgentLogEnvironment _dataServerVizQLLogEnv;
        private readonly IBackgrounderVizQLAgentLogEnvironment _backgrounderVizQLLogEnv;
        /// <summary>
        /// Stays null when no perf log directory was given, and then it is skipped by both
        /// registration and import.
        /// </summary>
        private readonly IPerformanceAgentLogEnvironment _perfLogEnv;
        /// <summary>
        /// Stays null unless an output directory was given; a non-null value switches the import to
        /// the trimming router.
        /// </summary>
        private readonly string _fileOutputDirectory;

        public SimulationStartupOptions StartupOptions { get; }
        public ITableauAgentEnvironment AgentEnv { get; }
        public string TableauLogDir { get; }
        public string PerfLogDir { get; }

        public SimulationAgentEnvironment(
            SimulationStartupOptions startupOptions,
            ITableauAgentEnvironment agentEnv,
            string tableauLogDir,
            string perfLogDir,
            ISimulationCoordinator coordinator,
            SimulationSpeedController speedController,
            SimulationProgress progress,
            string fileOutputDirectory = null)
        {
            _progress = progress;
            StartupOptions = startupOptions;
            AgentEnv = agentEnv;
            TableauLogDir = tableauLogDir;
            PerfLogDir = perfLogDir;
            _coordinator = coordinator;
            _speedController = speedController;

            var metricsLogger = startupOptions.MetricsLogger;
            var fileHistorySerializerFactory = startupOptions.FileHistorySerializerFactory;
            // The server object is required by every log environment below, so a missing one fails
            // here, before any environment is built.
            var tableauServer = Guard.AgainstNull(agentEnv.TableauServer, nameof(agentEnv.TableauServer));
            _logger = startupOptions.LoggerFactory.CreateLogger<SimulationAgentEnvironment>();

            // All environments share the same settings, file system, logger and history serializer
            // factory; only the VizQL-family environments also receive the metrics logger.
            _httpdLogEnv = new HttpdAgentLogEnvironment(tableauServer, StartupOptions.AgentSettings, startupOptions.FileSystem, _logger, fileHistorySerializerFactory, startupOptions.SeldavexServerUrlParser);
            _hyperLogEnv = new HyperAgentLogEnvironment(tableauServer, StartupOptions.AgentSettings, startupOptions.FileSystem, _logger, fileHistorySerializerFactory);
            _appServerLogEnv = new TableauApplicationServerAgentLogEnvironment(tableauServer, StartupOptions.AgentSettings, startupOptions.FileSystem, _logger, fileHistorySerializerFactory);
            _backgrounderLogEnv = new BackgrounderAgentLogEnvironment(tableauServer, StartupOptions.AgentSettings, startupOptions.FileSystem, _logger, fileHistorySerializerFactory);
            _vizQLServerLogEnv = new VizQLServerAgentLogEnvironment(tableauServer, StartupOptions.AgentSettings, startupOptions.FileSystem, _logger, metricsLogger, fileHistorySerializerFactory);
            _dataServerVizQLLogEnv = new DataServerVizQLAgentLogEnvironment(tableauServer, StartupOptions.AgentSettings, startupOptions.FileSystem, _logger, metricsLogger, fileHistorySerializerFactory);
            _backgrounderVizQLLogEnv = new BackgrounderVizQLAgentLogEnvironment(tableauServer, StartupOptions.AgentSettings, startupOptions.FileSystem, _logger, metricsLogger, fileHistorySerializerFactory);

            if (!string.IsNullOrEmpty(perfLogDir))
            {
                // The sink's Enqueue discards everything and it only carries the perf directory
                // path.
                _perfLogEnv = new PerformanceAgentLogEnvironment(StartupOptions.AgentSettings, startupOptions.FileSystem, _logger, fileHistorySerializerFactory, new NoopSink(perfLogDir));
            }

            if (!string.IsNullOrEmpty(fileOutputDirectory))
            {
                _fileOutputDirectory = fileOutputDirectory;
            }
        }

        /// <summary>
        /// Flattens all groups; empty until RegisterLogSourcesAsync has completed.
        /// </summary>
        public IEnumerable<LogSourceWithRange> AllLogSources()
            => _sources.Values.SelectMany(x => x);

        /// <summary>
        /// A found file with its parsed UTC span and size in bytes; Range is null when no time
        /// filter was set or the span could not be parsed, and FileFizeBytes is 0 when the size
        /// could not be read.
        /// </summary>
        public class LogSourceWithRange
        {
            public ILogSource LogSource { get; }
            public DateRange? Range { get; }
            public long FileSizeBytes { get; }

            public LogSourceWithRange(ILogSource logSource, DateRange? range, long fileSizeBytes)
            {
                LogSource = logSource;
                Range = range;
                FileSizeBytes = fileSizeBytes;
            }
        }

        /// <summary>
        /// Call once before ImportLogSourcesAsync. The seven fixed environments are scanned
        /// concurrently, then the optional performance environment separately, and every kept file
        /// is registered.
        /// </summary>
        public async Task RegisterLogSourcesAsync(ILogger logger, CancellationToken cancel)
        {
            if (_sourcesRegistered)
            {
                throw new Exception("Sources already registered");
            }

            // One range parser is shared by all the parallel scans below.
            var logRangeParser = new LogRangeParser(logger);

            Task<List<LogSourceWithRange>> httpdSources = Task.Run(() => GetEnvLogSources(_httpdLogEnv), cancel);
            Task<List<LogSourceWithRange>> hyperSources = Task.Run(() => GetEnvLogSources(_hyperLogEnv), cancel);
            Task<List<LogSourceWithRange>> appServerSources = Task.Run(() => GetEnvLogSources(_appServerLogEnv), cancel);
            Task<List<LogSourceWithRange>> backgrounderSources = Task.Run(() => GetEnvLogSources(_backgrounderLogEnv), cancel);
            Task<List<LogSourceWithRange>> vizqlSources = Task.Run(() => GetEnvLogSources(_vizQLServerLogEnv), cancel);
            Task<List<LogSourceWithRange>> dataServerSources = Task.Run(() => GetEnvLogSources(_dataServerVizQLLogEnv), cancel);
            Task<List<LogSourceWithRange>> vizqlBackgrounderSources = Task.Run(() => GetEnvLogSources(_backgrounderVizQLLogEnv), cancel);

            // All seven scans must finish before any group is stored, so _sources is never left
            // partly filled by a slow scan.
            await Task.WhenAll(httpdSources, hyperSources, appServerSources, backgrounderSources, vizqlSources, dataServerSources, vizqlBackgrounderSources);
            // On cancellation nothing is stored and the flag stays false, so a later import call
            // throws.
            if (cancel.IsCancellationRequested) { return; }

            // Dictionary.Add throws on a duplicate key, so each environment must expose a distinct
            // LogGenerator.
            _sources.Add(_httpdLogEnv.LogGenerator, await httpdSources);
            _sources.Add(_hyperLogEnv.LogGenerator, await hyperSources);
            _sources.Add(_appServerLogEnv.LogGenerator, await appServerSources);
            _sources.Add(_backgrounderLogEnv.LogGenerator, await backgrounderSources);
            _sources.Add(_vizQLServerLogEnv.LogGenerator, await vizqlSources);
            _sources.Add(_dataServerVizQLLogEnv.LogGenerator, await dataServerSources);
            _sources.Add(_backgrounderVizQLLogEnv.LogGenerator, await vizqlBackgrounderSources);

            if (_perfLogEnv != null)
            {
                _sources.Add(_perfLogEnv.LogGenerator, await Task.Run(() => GetEnvLogSources(_perfLogEnv), cancel));
            }

            // Every kept file is registered with the coordinator and counted in the progress total
            // before the flag is set.
            foreach (var s in _sources.Values.SelectMany(x => x))
            {
                _coordinator.RegisterLogSource(s.LogSource);
                _progress.IncTotalLogSources();
            }

            _sourcesRegistered = true;

            // Scans one environment: the files from all its finders are checked in parallel and
            // collected into a list whose order is not fixed.
            List<LogSourceWithRange> GetEnvLogSources<TLogMessage, TLogMessageBatch>(IAgentLogEnvironment<TLogMessage, TLogMessageBatch> logEnv)
                where TLogMessage : class, ILogMessage
                where TLogMessageBatch : class, ILogMessageBatch<TLogMessage>
            {
                // A concurrent bag because Parallel.ForEach adds from several threads at once.
                var sources = new ConcurrentBag<LogSourceWithRange>();
                // Lazily combines the sources of every finder of the environment into one
                // sequence.
                var findingSources = from finder in logEnv.LogFileFinders
                                     from source in finder.GetLogSources()
                                     select source;

                Parallel.ForEach(findingSources, source =>
                  {
                      if (cancel.IsCancellationRequested) { return; }

                      DateRange? range = null;
                      // Without a start or end filter no parser is created and no range is read,
                      // so every found file is kept with a null range.
                      if (StartupOptions.FilterLogTimeRange.HasStartOrEnd)
                      {
                          var parser = logEnv.CreateParser();
                          if (cancel.IsCancellationRequested) { return; }

                          // A file whose span cannot be parsed gets a null range and is kept,
                          // since only a parsed range can be rejected.
                          range = logRangeParser.TryParseDateRangeUtcFromFile(source, parser, cancel);
                          var filterRange = StartupOptions.FilterLogTimeRange.ToUtcDateRange();
                          if (range.HasValue)
                          {
                              // The intersection test is called on the longer range. Example:
                              // filter 10:00 to 12:00 (2 h) and file 11:00 to 11:30 (30 min) call
                              // filterRange.Intersects(file range); a 3 h file against the same
                              // filter calls it on the file range.
                              var isFilterDurationGreater = filterRange.Duration > range.Value.Duration;
                              var isIntersecting = isFilterDurationGreater ? filterRange.Intersects(range.Value) : range.Value.Intersects(filterRange);
                              if (!isIntersecting)
                              {
                                  logger.LogInformation("Ignored {file} because its range ({logStart} to {logEnd} UTC) does not intersect with the filtered range ({filterStart} to {filterEnd} UTC).", source.FileName, range.Value.StartDate, range.Value.EndDate, filterRange.StartDate, filterRange.EndDate);
                                  return;
                              }
                          }
                      }

                      if (cancel.IsCancellationRequested) { return; }

                      // A failed size read is logged and the file is still kept with a size of 0.
                      var length = 0L;
                      try
                      {
                          length = new FileInfo(source.FileName).Length;
                      }
                      catch (Exception ex)
                      {
                          logger.LogError(ex, "Error reading length/size of {file}", source.FileName);
                      }

                      logger.LogInformation("Found {fileName} ({fileSize}) spanning {startTime} to {endTime} UTC",
                          source.FileName, AgentSimulationCommand.FormatFileSize(length),
                          range.HasValue ? (object)range.Value.StartDate : "?",
                          range.HasValue ? (object)range.Value.EndDate : "?");

                      // Only files that passed the filter and were not cancelled reach the bag.
                      sources.Add(new LogSourceWithRange(source, range, length));
                  });

                // Copies the bag into a list for storing in _sources.
                return sources.ToList();
            }
        }

        /// <summary>
        /// Replays every registered file; returns one result per file, grouped by environment in
        /// the order the tasks are listed below.
        /// </summary>
        public async Task<List<PollFileResult>> ImportLogSourcesAsync(
            IMessageQueueClient messageQueue,
            CancellationToken cancel)
        {
            // Without registration _sources would hold no groups and the lookup in Poll would
            // fail.
            if (!_sourcesRegistered)
            {
                throw new Exception("Sources must be registered first");
            }

            // The performance environment is polled only when it exists, that is when a perf log
            // directory was given.
            var tasks = new List<Task<List<PollFileResult>>>
            {
                Poll(_httpdLogEnv),
                Poll(_hyperLogEnv),
                Poll(_appServerLogEnv),
                Poll(_backgrounderLogEnv),
                Poll(_vizQLServerLogEnv),
                Poll(_dataServerVizQLLogEnv),
                Poll(_backgrounderVizQLLogEnv),
            };
            if (_perfLogEnv != null)
            {
                tasks.Add(Poll(_perfLogEnv));
            }

            // Every environment runs concurrently; the first fault is rethrown here after all have
            // finished.
            await Task.WhenAll(tasks);
            // Each task has completed at this point, so reading Result does not block.
            return tasks.SelectMany(x => x.Result).ToList();

            // Builds one router chain and one poller per environment, then polls every kept file
            // of that environment at once.
            async Task<List<PollFileResult>> Poll<TLogMessage, TLogMessageBatch>(
                IAgentLogEnvironment<TLogMessage, TLogMessageBatch> logEnv)
                where TLogMessage : class, ILogMessage
                where TLogMessageBatch : class, ILogMessageBatch<TLogMessage>
            {
                // A cancelled run returns an empty list for this environment before any router is
                // built.
                if (cancel.IsCancellationRequested) { return new List<PollFileResult> { }; }

                // One tracker is shared by all files of this environment, each file taking its own
                // transaction.
                var tracker = new InMemoryLogFileTracker();
                // Batch size and publish delay are taken from the speed controller once, when the
                // poller is created. Later changes to the controller do not reach this poller.
                // Messages go to the queue (or, when trimming, to files) through the simulation router,
                // which releases them in time order at the playback speed.
                ILogRouter<TLogMessage> router = new MessageQueueLogRouter<TLogMessage, TLogMessageBatch>(messageQueue, StartupOptions.TaskDelayer,
                    StartupOptions.LoggerFactory.CreateLogger<MessageQueueLogRouter<TLogMessage, TLogMessageBatch>>(), logEnv.CreateBatches, logEnv.Filter);
                // Trimming wraps the queue router, so messages go to the trimmed router under the
                // output directory, with the log directory given as the source path.
                if (_fileOutputDirectory != null)
                {
                    router = new TrimmedLogRouter<TLogMessage>(router) { OutputRootDirectoryPath = _fileOutputDirectory, SourceDirectoryPath = TableauLogDir };
                }
                // Messages outside --start/--end are dropped first, then the rest are shifted by --offset,
                // so the simulation router paces and reports only the kept messages at their new times.
                router = new TimestampFilteringLogRouter<TLogMessage>(new TimestampAdjustingLogRouter<TLogMessage>(new SimulationLogRouter<TLogMessage>(_coordinator, router, _speedController, _progress))
                    { TimestampOffset = StartupOptions.LogTimeOffset }) { IncludedDateRange = StartupOptions.FilterLogTimeRange };
                // The poller parses with the environment's parser and hands each parsed batch to
                // the outermost router of the chain.
                var poller = new LogPoller<TLogMessage>(logEnv.CreateParser(), router,
                    StartupOptions.LogReader, _logger, StartupOptions.MetricsLogger, StartupOptions.AgentSettings);

                var fileLevelTasks = new List<Task<PollFileResult>>();
                // Only files kept at registration are polled; registration added a group for every
                // environment that is polled here.
                foreach (var logSource in _sources[logEnv.LogGenerator].Select(x => x.LogSource))
                {
                    // A local async function so each file captures its own logSource value.
                    async Task<PollFileResult> PollFileAsync()
                    {
                        // A file reached after cancellation gets a zero result with zero elapsed
                        // time, without starting a transaction.
                        if (cancel.IsCancellationRequested) { return PollFileResult.Zero(logSource, TimeSpan.Zero); }
                        PollFileResult pollResult = null;

                        var pollTimer = System.Diagnostics.Stopwatch.StartNew();
                        // ConfigureAwait(false) keeps continuations off any captured context, as
                        // these tasks run many at once.
                        var tx = await tracker.BeginTransactionAsync(cancel).ConfigureAwait(continueOnCapturedContext: false);
                        try
                        {
                            pollResult = await poller.PollFileAsync(logSource, tx, cancel).ConfigureAwait(continueOnCapturedContext: false);
                        }
                        finally
                        {
                            // Runs even if polling throws or is cancelled; pollResult is then
                            // still null when passed to progress.
                            await tx.CompleteAsync().ConfigureAwait(continueOnCapturedContext: false);
                            pollTimer.Stop();
                            _progress.NotifyLogSourceCompleted(logSource, pollTimer.Elapsed, pollResult);
                            // Unregistering lets the coordinator stop waiting on this file once it
                            // is done.
                            _coordinator.UnregisterLogSource(logSource);
                        }

                        return pollResult;
                    }

                    // Calling PollFileAsync starts it at once, so all files of the environment run
                    // concurrently and ordering across them is left to the simulation router and
                    // coordinator.
                    fileLevelTasks.Add(PollFileAsync());
                }

                await Task.WhenAll(fileLevelTasks).ConfigureAwait(continueOnCapturedContext: false);
                // Results follow the order of the files in the stored group.
                return fileLevelTasks.Select(x => x.Result).ToList();
            }
        }

        /// <summary>
        /// Router that accepts messages and discards them with a completed task; one shared
        /// instance per message type is exposed through Instance.
        /// </summary>
        private sealed class NoopLogRouter<TLogMessage> : ILogRouter<TLogMessage> where TLogMessage : ILogMessage
        {
            public static NoopLogRouter<TLogMessage> Instance { get; } = new NoopLogRouter<TLogMessage>();
            private NoopLogRouter() { }

            public Task RouteAsync(IEnumerable<TLogMessage> messages, CancellationToken cancel)
                => Task.CompletedTask;
        }

        /// <summary>
        /// Pairs each log directory with the perf directory at the same index; the lists may differ
        /// in length.
        /// </summary>
        public static List<SimulationAgentEnvironment> FromStartupOptions(
            SimulationStartupOptions options,
            ISimulationCoordinator coordinator,
            SimulationSpeedController speedController,
            SimulationProgress progress,
            string trimmedLogOutputDir = null)
        {
            var list = new List<SimulationAgentEnvironment>();
            for (var i = 0; i < options.SeldavexLogDirs.Count; i++)
            {
                var logPath = options.SeldavexLogDirs[i];
                // A log directory with no perf directory at its index gets null, so that instance
                // has no performance environment.
                var perfLogPath = options.PerfLogDirs.Count > i ? options.PerfLogDirs[i] : null;
                // Each log directory gets its own agent environment built from that path; the !
                // only tells the compiler the path is not null.
                ITableauAgentEnvironment agentEnv = new TableauAgentSimulationEnvironmentBuilder(options.PowerToolsAppEnv, options.SeldavexConfigReader, options.TableauServerLogEnvironmentFactory, options.SeldavexVersion, logPath!).BuildAgentEnvironment();

                // When trimming is requested, each log directory is looked up in
                // SourceAndOutputDirMapping, so the mapping must hold an entry for every log
                // directory.
                if (!string.IsNullOrEmpty(trimmedLogOutputDir))
                {
                    var outputDir = options.SourceAndOutputDirMapping[logPath!];
                    list.Add(new SimulationAgentEnvironment(options, agentEnv, logPath!, perfLogPath!, coordinator, speedController, progress, outputDir));
                }
                else
                {
                    list.Add(new SimulationAgentEnvironment(options, agentEnv, logPath!, perfLogPath!, coordinator, speedController, progress));
                }
            }

            return list;
        }

        /// <summary>
        /// Sink for the performance environment that only reports its directory; disposing and
        /// enqueuing do nothing.
        /// </summary>
        private sealed class NoopSink : IPerformanceLogSink, IDisposable
        {
            internal NoopSink(string directory)
            {
                Directory = directory;
            }

            public void Dispose()
            {
            }

            /// <summary>
            /// Both the new items and the missed collection timestamps are ignored.
            /// </summary>
            public void Enqueue(System.Collections.Immutable.ImmutableArray<PerformanceLogItem> newPerformanceLogItems, IEnumerable<DateTime> missedCollectionTimestampsUtc) { }
            public string Directory { get; } = string.Empty;
        }
    }
}
