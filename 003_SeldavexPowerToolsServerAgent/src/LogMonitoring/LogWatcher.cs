using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Server.Agent.Configuration;
using Seldavex.PowerTools.Server.Agent.LogTracking;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Diagnostics;
using Seldavex.PowerTools.Server.Common.LogMonitoring;
using Seldavex.PowerTools.IO;
using Seldavex.PowerTools.Server.Common.Messaging.Director;
using NewRelic.Api.Agent;

namespace Seldavex.PowerTools.Server.Agent.LogMonitoring
{
  public abstract class LogWatcher : ILogWatcher
  {
    /// <summary>
    /// A negative poll wait time is used as a marker for a single pass.
    /// </summary>
    public static readonly TimeSpan PollOnce = TimeSpan.FromMilliseconds(-1);

    public abstract Task StartWatchingAsync(CancellationToken cancellationToken);
  }

  public class LogWatcher<TLogMessage> : LogWatcher
    where TLogMessage : class, ILogMessage
  {
    /// <summary>
    /// Creates a new instance of the <see cref="LogWatcher"/> class.
    /// </summary>
    /// <param name="parser">The thing to parse the log entries.</param>
    /// <param name="router">The thing to route the results of the parsing.</param>
    public LogWatcher(
      ILogParser<TLogMessage> parser,
      ILogRouter<TLogMessage> router,
      ILogFileFinder fileFinder,
      ILogReader logReader,
      ILogger<LogWatcher<TLogMessage>> logger,
      IMetricsLogger metricsLogger,
      ILogFileTracker logFileTracker,
      IAgentSettings agentSettings,
      IPowerToolsAgentStatusCache statusCache)
    {
      Guard.AgainstNull(parser, nameof(parser));
      Guard.AgainstNull(router, nameof(router));
      Guard.AgainstNull(logReader, nameof(logReader));
      Guard.AgainstNull(metricsLogger, nameof(metricsLogger));

      _fileFinder = Guard.AgainstNull(fileFinder, nameof(fileFinder));
      _logger = Guard.AgainstNull(logger, nameof(logger));
      _logFileTracker = Guard.AgainstNull(logFileTracker, nameof(logFileTracker));
      _agentSettings = Guard.AgainstNull(agentSettings, nameof(agentSettings));
      _statusCache = Guard.AgainstNull(statusCache, nameof(statusCache));

      // Poll-once mode is chosen only by matching the exact marker value.
      IsPollOnce = _agentSettings.Background.LogParsing.PollWaitTime == PollOnce;
      _poller = new LogPoller<TLogMessage>(parser, router, logReader, logger, metricsLogger, agentSettings);
    }

    /// <summary>
    /// Start watching for log changes.
    /// </summary>
    /// <param name="appCancelToken">To stop the watcher.</param>
    /// <returns>Async operation</returns>
    public override async Task StartWatchingAsync(CancellationToken appCancelToken)
    {
      // Remember the last set of file names so we can forget the ones that we are no longer reading.
      List<string> lastFileNames = null;

      try
      {
        while (!appCancelToken.IsCancellationRequested)
        {
          var agentStatus = _statusCache.GetAgentStatus();
          var agentIsCompatible = _statusCache.IsAgentCompatible();

          // A linked source per pass, so a pass can be canceled with the app token while each pass
          // gets a fresh token.
          using (var watchCancelSource = CancellationTokenSource.CreateLinkedTokenSource(appCancelToken))
          {
            var watchCancelToken = watchCancelSource.Token;
            try
            {
              // Do our parsing.
              if (agentStatus != PowerToolsServerEnvironmentStatus.Green)
              {
                _logger.LogWarning("Agent status is set to {status}, delaying log watching.", agentStatus);
              }
              else if (!agentIsCompatible)
              {
                _logger.LogDebug("Agent is incompatible, delaying log watching.");
              }
              else
              {
                // Get a new list of log files, and start from the beginning.
                var logSources = _fileFinder.GetLogSources().ToList();

                // Start tracking transaction to remember where we are (file positions)
                var trackerTransaction =
                  await _logFileTracker.BeginTransactionAsync(watchCancelToken).ConfigureAwait(false);

                try
                {
                  var fileNames = logSources.Select(x => x.FileName).ToList();
                  // Files seen last pass but missing now have their positions forgotten, compared
                  // with the path rules of PathComparer.
                  if (lastFileNames != null)
                  {
                    foreach (var fileName in lastFileNames.Except(fileNames, PathComparer.Default))
                    {
                      _logger.LogTrace("Forgetting file that no longer exists: {filename}", fileName);
                      await trackerTransaction.ForgetFileAsync(fileName).ConfigureAwait(false);
                    }
                  }

                    lastFileNames = fileNames;

                  foreach (var logSource in logSources)
                  {
                    if (watchCancelToken.IsCancellationRequested)
                    {
                      // Might have been canceled while polling a file.
                      break;
                    }

                    await _poller.PollFileAsync(logSource, trackerTransaction, watchCancelToken).ConfigureAwait(false);
                  }
                }
                finally
                {
                  // The transaction is completed even if polling throws or is canceled, so
                  // positions read so far are kept.
                  await trackerTransaction.CompleteAsync();
                }
              }

              if (appCancelToken.IsCancellationRequested)
              {
                // Canceled during a file read.  Bail out so we don't wait.
                return;
              }

              // In poll-once mode there is no wait; the loop exits after the first pass.
              var watchPollWaitTime = IsPollOnce ? TimeSpan.Zero : _agentSettings.Background.LogParsing.PollWaitTime;
              await Task.WhenAll(
                Task.Delay(watchPollWaitTime, watchCancelToken),
                _logFileTracker.CleanupAsync(appCancelToken)
              );

              if (IsPollOnce)
              {
                break;
              }
            }
            catch (OperationCanceledException ex)
            {
              // Cancellation only ends this pass; the outer loop then exits because the app token
              // is canceled.
              _logger.LogDebug(ex, "Log watching loop canceled.");
            }
          }
        }
      }
      catch (Exception ex) when (!(ex is OperationCanceledException))
      {
        // Any other failure ends the watcher, wrapped in a new exception.
        throw new Exception("Error in log watcher loop", ex);
      }
    }

    public bool IsPollOnce { get; set; }

    private readonly IAgentSettings _agentSettings;
    private readonly ILogFileFinder _fileFinder;
    private readonly ILogger<LogWatcher<TLogMessage>> _logger;
    private readonly ILogFileTracker _logFileTracker;
    private readonly IPowerToolsAgentStatusCache _statusCache;

    /// <summary>
    /// Thing to poll a log file and parse the contents.
    /// </summary>
    private readonly ILogPoller _poller;
  }
}
