/*
 * Builds a graph of sites, workbooks, views and data sources from the server's logs and sends it
 * to the RMT Server. FindAndSendGraphItemsAsync starts five analyses at once, one per log kind.
 * Each analysis creates its own TableauGraphInfo and pairs a log environment, which finds the log
 * files and creates parsers, with a router built on BaseLogGraphRouter that appends parsed
 * messages to that graph. AnalyzeAsync runs one LogPoller per log source, each inside its own
 * tracker transaction. After every analysis finishes, the graphs are merged into the first one and
 * sent through the message queue.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO.Abstractions;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Collections.Generic;
using Seldavex.PowerTools.Server.Agent.Background.Simulation.VizQL;
using Seldavex.PowerTools.Server.Agent.Configuration;
using Seldavex.PowerTools.Server.Agent.LogMonitoring;
using Seldavex.PowerTools.Server.Agent.LogTracking;
using Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring;
using Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.Backgrounder;
using Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.Httpd;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Diagnostics;
using Seldavex.PowerTools.Server.Common.LogMonitoring;
using Seldavex.PowerTools.Server.Common.LogMonitoring.Httpd;
using Seldavex.PowerTools.Server.Common.Messaging;
using Seldavex.PowerTools.Server.Common.Messaging.Agent.Simulation;
using Seldavex.PowerTools.Server.Common.Messaging.ServerMonitoring;
using Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Server.Agent.Background.Simulation
{
	internal sealed class AgentSimulationGraphAnalyzer
	{
		/// <summary>
		/// Passed to every LogFileTracker and LogPoller that AnalyzeAsync creates.
		/// </summary>
		private readonly ILogReader _logReader;

		private readonly IAgentSettings _settings;
		/// <summary>
		/// When false, AnalyzeAsync uses NoopLogFileTracker.Instance and never runs tracker
		/// cleanup.
		/// </summary>
		private readonly bool _enableTracking;

		private readonly ILogger _log;
		private readonly IMetricsLogger _metricsLogger;
		private readonly IFileHistorySerializerFactory _fileHistorySerializerFactory;
		private readonly ITableauServerUrlParser _tableauServerUrlParser;

		private readonly ITransientErrorDetector _errorDetector;
		private readonly ITaskDelayer _taskDelayer;
		private readonly IFileSystem _fileSystem;

		private readonly ITableauAgentServerInfo _serverInfo;
		private readonly IMessageQueueClient _messageQueue;

		/// <summary>
		/// Kept so that each LogFileTracker built in AnalyzeAsync gets a logger factory.
		/// </summary>
		private readonly ILoggerFactory _loggerFactory;

		public AgentSimulationGraphAnalyzer(
			ITableauAgentServerInfo serverInfo,
			ILogReader logReader,
			ILoggerFactory loggerFactory,
			IMetricsLogger metricsLogger,
			IFileHistorySerializerFactory fileHistorySerializerFactory,
			ITableauServerUrlParser tableauServerUrlParser,
			IAgentSettings settings,
			IMessageQueueClient messageQueue,
			ITransientErrorDetector errorDetector,
			ITaskDelayer taskDelayer,
			IFileSystem fileSystem,
			bool enableTracking)
		{
			_serverInfo = Guard.AgainstNull(serverInfo, nameof(serverInfo));
			_logReader = logReader;
			_settings = Guard.AgainstNull(settings, nameof(settings));
			_enableTracking = enableTracking;
			_metricsLogger = Guard.AgainstNull(metricsLogger, nameof(metricsLogger));
			_fileHistorySerializerFactory = fileHistorySerializerFactory;
			_tableauServerUrlParser = tableauServerUrlParser;
			_errorDetector = Guard.AgainstNull(errorDetector, nameof(errorDetector));
			_taskDelayer = Guard.AgainstNull(taskDelayer, nameof(taskDelayer));
			_fileSystem = Guard.AgainstNull(fileSystem, nameof(fileSystem));

			_messageQueue = Guard.AgainstNull(messageQueue, nameof(messageQueue));

			_log = loggerFactory.CreateLogger<AgentSimulationGraphAnalyzer>();

			_loggerFactory = loggerFactory;
		}

		/// <summary>
		/// Returns without sending when the graph has no sites. The counts exist only for the log
		/// line. For example, 2 sites each holding 3 workbooks of 4 views log as 6 workbooks and 24
		/// views.
		/// </summary>
		private async Task SendGraphAsync(TableauGraphInfo graph, CancellationToken cancel)
		{
			var siteCount = graph.Sites.Count;

			if (siteCount < 1)
			{
				_log.LogInformation("No graph guesses need to be sent. Graph contains zero sites.");
				return;
			}

			var workbookCount = 0;
			var viewCount = 0;

			foreach (var site in graph.Sites.Values)
			{
				foreach (var workbook in site.Workbooks.Values)
				{
					foreach (var view in workbook.Views)
					{
						viewCount += 1;
					}

					workbookCount += 1;
				}
			}

			var timeWaitingOnMaster = Stopwatch.StartNew();

			_log.LogInformation("Sending graph guesses to RMT Server ({0} sites, {1} workbooks, {2} views).", siteCount, workbookCount, viewCount);
			// The response is discarded. Awaiting it means the method returns only after the RMT
			// Server answers or the five-minute timeout or the cancellation ends the call.
			await _messageQueue.GetResponseAsync<TableauGraphInfo, TableauGraphInfoResponse>(graph, TimeSpan.FromMinutes(5), cancel);

			timeWaitingOnMaster.Stop();
			_log.LogInformation("RMT Server has finished processing graph guesses. Time waiting on RMT Server: {duration}", timeWaitingOnMaster.Elapsed);
		}

		/// <summary>
		/// Entry point. Nothing is sent unless all five analyses complete.
		/// </summary>
		public async Task FindAndSendGraphItemsAsync(CancellationToken cancel)
		{
			string tableauLogsDir = _serverInfo.LogsDirectory;
			_log.LogInformation("Starting agent simulation graph analysis for {dir}", tableauLogsDir);
			var timer = Stopwatch.StartNew();

			// Each Analyze method starts when it is called while the list is built, so all five
			// log kinds are read at the same time.
			var analysisTasks = new List<Task<TableauGraphInfo>>
			{
				AnalyzeHttpdLogsAsync(cancel),
				AnalyzeVizQLServerLogsAsync(cancel),
				AnalyzeDataServerLogsAsync(cancel),
				AnalyzeVizQLBackgrounderLogsAsync(cancel),
				AnalyzeBackgrounderLogsAsync(cancel)
			};

			// If any analysis faults, WhenAll rethrows here, and no merge or send takes place.
			await Task.WhenAll(analysisTasks);

			_log.LogInformation("Merging graph analysis results for {dir}", tableauLogsDir);

			// The HTTPD graph is the merge target, and the other four graphs are merged into it in
			// list order.
			var fullGraph = analysisTasks.First().Result;
			foreach (var graphTask in analysisTasks.Skip(1))
			{
				fullGraph.Merge(graphTask.Result);
			}

			await SendGraphAsync(fullGraph, cancel);

			timer.Stop();
			_log.LogInformation("Agent simulation graph analysis complete for {dir}. Total duration: {duration}", tableauLogsDir, timer.Elapsed);
		}

		private async Task AnalyzeAsync<TLogMessage, TLogMessageBatch>(
			IAgentLogEnvironment<TLogMessage, TLogMessageBatch> logEnv,
			ILogRouter<TLogMessage> router,
			CancellationToken cancel) where TLogMessage : class, ILogMessage where TLogMessageBatch : ILogMessageBatch<TLogMessage>
		{
			// One tracker is created per call, so each log environment keeps its own tracking
			// state through its own FileHistorySerializer.
			ILogFileTracker tracker = _enableTracking
				? new LogFileTracker(_logReader, logEnv.FileHistorySerializer, _settings.Background.LogTracking.CleanupWaitTime, _loggerFactory)
				: NoopLogFileTracker.Instance;

			// Flattens the sources from every finder and starts one task per log source, then
			// waits for all of them.
			await Task.WhenAll(logEnv.LogFileFinders
				.SelectMany(finder => finder.GetLogSources())
				.Select(logSource =>
				{
					// Each source gets a fresh parser, while all sources of this environment route
					// into the same router and therefore the same graph.
					var poller = new LogPoller<TLogMessage>(logEnv.CreateParser(), router, _logReader, _log, _metricsLogger, _settings);
					return Task.Run(async () =>
					{
						// Sources that start after cancellation skip the tracker entirely and open
						// no transaction.
						if (cancel.IsCancellationRequested)
						{
							return;
						}
						ILogFileTrackerTransaction tx = await tracker.BeginTransactionAsync(cancel);
						try
						{
							await poller.PollFileAsync(logSource, tx, cancel);
						}
						finally
						{
							// The transaction is completed even when polling throws or is
							// cancelled.
							await tx.CompleteAsync();
						}
					}, cancel);
				}));

			// Cleanup runs only after every poller has finished, and is skipped when cancelled so
			// it does not act on partial runs.
			if (_enableTracking && !cancel.IsCancellationRequested)
			{
				_log.LogDebug("Running log file tracker cleanup");
				await tracker.CleanupAsync(cancel);
			}
		}

		/// <summary>
		/// The Analyze methods below share one pattern. Each creates a fresh graph, lets the router
		/// fill it during AnalyzeAsync, disposes the environment, and then returns the graph for
		/// merging.
		/// </summary>
		private async Task<TableauGraphInfo> AnalyzeHttpdLogsAsync(CancellationToken cancel)
		{
			var graph = new TableauGraphInfo(_settings.AgentKey);

			using (var env = new HttpdGraphLogEnvironment(_serverInfo, _settings, _fileSystem, _log, _fileHistorySerializerFactory, _tableauServerUrlParser))
			{
				var router = new HttpdLogGraphRouter(_tableauServerUrlParser, _log, graph);

				await AnalyzeAsync(env, router, cancel);

				_log.LogInformation("HTTPD log graph analysis complete for {dir}", _serverInfo.LogsDirectory);
			}

			return graph;
		}

		private async Task<TableauGraphInfo> AnalyzeVizQLServerLogsAsync(CancellationToken cancel)
		{
			var graph = new TableauGraphInfo(_settings.AgentKey);

			using (var env = new VizQLServerGraphLogEnvironment(_serverInfo, _settings, _fileSystem, _log, _metricsLogger, _fileHistorySerializerFactory))
			{
				var router = new VizQLServerLogGraphRouter(_log, graph);

				await AnalyzeAsync(env, router, cancel);

				_log.LogInformation("VizQL Server log graph analysis complete for {dir}", _serverInfo.LogsDirectory);
			}

			return graph;
		}

		private async Task<TableauGraphInfo> AnalyzeDataServerLogsAsync(CancellationToken cancel)
		{
			var graph = new TableauGraphInfo(_settings.AgentKey);

			using (var env = new DataServerVizQLGraphLogEnvironment(_serverInfo, _settings, _fileSystem, _log, _metricsLogger, _fileHistorySerializerFactory))
			{
				var router = new DataServerLogGraphRouter(_log, graph);

				await AnalyzeAsync(env, router, cancel);

				_log.LogInformation("VizQL Data Server log graph analysis complete for {dir}", _serverInfo.LogsDirectory);
			}

			return graph;
		}

		private async Task<TableauGraphInfo> AnalyzeVizQLBackgrounderLogsAsync(CancellationToken cancel)
		{
			var graph = new TableauGraphInfo(_settings.AgentKey);

			using (var env = new BackgrounderVizQLGraphLogEnvironment(_serverInfo, _settings, _fileSystem, _log, _metricsLogger, _fileHistorySerializerFactory))
			{
				// VizQL backgrounder logs are routed by the same router type as VizQL Server logs.
				var router = new VizQLServerLogGraphRouter(_log, graph);

				await AnalyzeAsync(env, router, cancel);

				_log.LogInformation("VizQL Backgrounder log graph analysis complete for {dir}", _serverInfo.LogsDirectory);
			}

			return graph;
		}

		private async Task<TableauGraphInfo> AnalyzeBackgrounderLogsAsync(CancellationToken cancel)
		{
			var graph = new TableauGraphInfo(_settings.AgentKey);

			using (var env = new BackgrounderGraphLogEnvironment(_serverInfo, _settings, _fileSystem, _log, _fileHistorySerializerFactory))
			{
				var router = new BackgrounderLogGraphRouter(_log, graph);

				await AnalyzeAsync(env, router, cancel);

				_log.LogInformation("Backgrounder log graph analysis complete for {dir}", _serverInfo.LogsDirectory);
			}

			return graph;
		}
	}

	/// <summary>
	/// Differs from its base only in the TrackingFileKey value it reports.
	/// </summary>
	public class BackgrounderGraphLogEnvironment : BackgrounderAgentLogEnvironment
	{
		public BackgrounderGraphLogEnvironment(ITableauAgentServerInfo serverInfo, IAgentSettings settings, IFileSystem fileSystem, ILogger logger, IFileHistorySerializerFactory serializerFactory)
			: base(serverInfo, settings, fileSystem, logger, serializerFactory)
		{
		}

		public override string TrackingFileKey => "graph-backgrounder";
	}

	internal class BackgrounderLogGraphRouter : BaseLogGraphRouter<BackgroundJobLogMessage>
	{
		public BackgrounderLogGraphRouter(ILogger log, TableauGraphInfo graph) : base(graph, log)
		{
		}

		protected override void AppendToGraph(TableauGraphInfo graph, BackgroundJobLogMessage msg)
		{
			// Only extract-refresh start messages that carry arguments add to the graph. Every
			// other backgrounder message is ignored.
			if (!(msg is ExtractRefreshJobStartLogMessage startMsg) || startMsg.ExtractRefreshArguments == null)
			{
				return;
			}

			// Sites here are keyed by the site entity id from the job arguments, not by a URL
			// namespace as in the HTTPD router.
			var site = graph.EnsureSiteWithTableauSiteId(startMsg.ExtractRefreshArguments.TableauSiteEntityId);

			switch (startMsg.ExtractRefreshArguments.EntityType)
			{
				case ExtractRefreshEntityType.Datasource:
					site.EnsureDataSourceWithTableauId(startMsg.ExtractRefreshArguments.EntityId, startMsg.ExtractRefreshArguments.EntityName);
					break;
				case ExtractRefreshEntityType.Workbook:
					site.EnsureWorkbookWithTableauId(startMsg.ExtractRefreshArguments.EntityId, startMsg.ExtractRefreshArguments.EntityName);
					break;
				default:
					// Any entity type other than Datasource or Workbook throws. Because this runs
					// inside the Task.Run in RouteAsync, the routing task faults.
					throw new ArgumentException($"Cannot stub graph info for entity type {startMsg.ExtractRefreshArguments.EntityType}");
			}
		}
	}

	/// <summary>
	/// Holds the graph that its subclass fills in. RouteAsync walks each batch on the thread pool
	/// and calls AppendToGraph once per message.
	/// </summary>
	internal abstract class BaseLogGraphRouter<TLogEntry> : ILogRouter<TLogEntry> where TLogEntry : ILogMessage
	{
		private readonly ILogger _logger;
		private readonly TableauGraphInfo _graph;

		protected BaseLogGraphRouter(TableauGraphInfo graph, ILogger logger)
		{
			_logger = Guard.AgainstNull(logger, nameof(logger));
			_graph = Guard.AgainstNull(graph, nameof(graph));
		}

		protected abstract void AppendToGraph(TableauGraphInfo graph, TLogEntry msg);

		public Task RouteAsync(IEnumerable<TLogEntry> messages, CancellationToken cancel)
		{
			// A null or empty batch returns a completed task and never schedules work.
			if (messages == null || !messages.Any())
			{
				return Task.CompletedTask;
			}

			return Task.Run(() =>
			{
				var logLevel = LogLevel.Debug;
				// The sets are allocated only when Debug logging is enabled. Otherwise they stay
				// null, and the ?. calls below skip collecting.
				var generators = _logger.IsEnabled(logLevel) ? new HashSet<LogGenerator>() : null;
				var filenames = _logger.IsEnabled(logLevel) ? new HashSet<string>() : null;

				foreach (var msg in messages)
				{
					// Cancellation stops the batch partway through. Messages already appended stay
					// in the graph.
					if (cancel.IsCancellationRequested)
					{
						break;
					}

					generators?.Add(msg.Source.Generator);
					filenames?.Add(msg.Source.FileName);

					AppendToGraph(_graph, msg);
				}

				// The count comes from enumerating the whole sequence again, so it includes
				// messages skipped after a cancellation break.
				_logger.LogDebug("Analyzed graph information from {count} {generators} entries from {files}.", messages.Count(), generators?.OrderBy(x => x.ToString()), filenames?.OrderBy(x => x).ExceptNulls());
			}, cancel);
		}
	}

	internal sealed class HttpdGraphLogEnvironment : HttpdAgentLogEnvironment
	{
		public override string TrackingFileKey => "graph-httpd";

		public HttpdGraphLogEnvironment(ITableauAgentServerInfo serverInfo, IAgentSettings settings, IFileSystem fileSystem, ILogger logger, IFileHistorySerializerFactory serializerFactory, ITableauServerUrlParser urlParser) 
			: base(serverInfo, settings, fileSystem, logger, serializerFactory, urlParser)
		{
		}
	}

	internal sealed class HttpdLogGraphRouter : BaseLogGraphRouter<HttpdLogEntry>
	{
		private readonly ITableauServerUrlParser _urlParser;

		public HttpdLogGraphRouter(ITableauServerUrlParser urlParser, ILogger log, TableauGraphInfo graph) : base(graph, log)
		{
			_urlParser = urlParser;

		}

		/// <summary>
		/// A site is ensured for every entry, and a workbook only when a workbook content URL was
		/// parsed. Views are added by name, by full content URL, or both. For example, an address
		/// that yields a workbook, a child view name and a full view URL ensures one site, one
		/// workbook, and two view lookups on that workbook.
		/// </summary>
		protected override void AppendToGraph(TableauGraphInfo graph, HttpdLogEntry msg)
		{
			var urlInfo = _urlParser.ParseRequestInfo(msg.Address);

			var site = graph.EnsureSite(urlInfo.SiteUrlNamespace);
			if (urlInfo.WorkbookContentUrl != null)
			{
				var workbook = site.EnsureWorkbook(urlInfo.WorkbookContentUrl);
				if (urlInfo.ChildViewName != null)
				{
					workbook.EnsureViewWithName(urlInfo.ChildViewName);
				}

				if (urlInfo.FullViewContentUrl != null)
				{
					workbook.EnsureViewWithContentUrl(urlInfo.FullViewContentUrl);
				}
			}
		}
	}

	/// <summary>
	/// Uses the shared base for batching, cancellation and the debug summary. Its AppendToGraph
	/// takes Hyper log entries.
	/// </summary>
	internal sealed class HyperLogGraphRouter : BaseLogGraphRouter<Seldavex.PowerTools.Server.Common.LogMonitoring.Hyper.HyperLogEntry>
	{
		private readonly ITableauServerUrlParser _urlParser;

		public HyperLogGraphRouter(ITableauServerUrlParser urlParser, ILogger log, TableauGraphInfo graph) : base(graph, log)
		{
			_urlParser = urlParser;

		}

		protected override void AppendToGraph(TableauGraphInfo graph, Seldavex.PowerTools.Server.Common.LogMonitoring.Hyper.HyperLogEntry msg)
		{
		}
	}
}
