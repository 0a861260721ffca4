using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using NewRelic.Api.Agent;
using Seldavex.PowerTools.Server.Agent.Configuration;
using Seldavex.PowerTools.Server.Agent.LogTracking;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Diagnostics;
using Seldavex.PowerTools.Server.Common.LogMonitoring;

namespace Seldavex.PowerTools.Server.Agent.LogMonitoring
{
  /// <summary>
  /// Reads new content from a log file, parses it and routes the resulting messages.
  /// Used by <see cref="LogWatcher{TLogMessage}"/>.
  /// </summary>
  public class LogPoller<TLogEntry> : ILogPoller
    where TLogEntry : class, ILogMessage
  {
    /// <summary>
    /// Creates a new instance of the <see cref="LogPoller{TLogEntry}"/> class.
    /// </summary>
    /// <param name="parser">The thing to parse the log entries.</param>
    /// <param name="router">The thing to route the results of the parsing.</param>
    /// <param name="logReader">The thing to use for reading the log files</param>
    public LogPoller(
      ILogParser<TLogEntry> parser,
      ILogRouter<TLogEntry> router,
      ILogReader logReader,
      ILogger logger,
      IMetricsLogger metricsLogger,
      IAgentSettings agentSettings)
    {
      _parser = Guard.AgainstNull(parser, nameof(parser));
      _router = Guard.AgainstNull(router, nameof(router));
      _reader = Guard.AgainstNull(logReader, nameof(logReader));
      _logger = Guard.AgainstNull(logger, nameof(logger));
      _metricsLogger = Guard.AgainstNull(metricsLogger, nameof(metricsLogger));

      _agentKey= agentSettings.AgentKey;
      _delayInFileRead=agentSettings.Background.LogParsing.DelayInFileRead;
    }

    /// <summary>
    /// Used to read log files
    /// </summary>
    private readonly ILogReader _reader;

    /// <summary>
    /// Used to parse the log entries.
    /// </summary>
    private readonly ILogParser<TLogEntry> _parser;

    /// <summary>
    /// Used to route the results of the parsing.
    /// </summary>
    private readonly ILogRouter<TLogEntry> _router;

    private readonly ILogger _logger;

    private readonly IMetricsLogger _metricsLogger;

    /// <summary>
    /// Keeps track of async task when routing multiple messages.  Only one route at a time is allowed,
    /// so we must wait for the last one to finish.
    /// </summary>
    private Task _lastRouteAsync = null;

    /// <summary>
    /// True if a message has started to be captured.
    /// </summary>
    private bool _messageStarted = false;

    /// <summary>
    /// A unique key for the agent, used for metric logging.
    /// </summary>
    private readonly Guid _agentKey;

    /// <summary>
    /// Wait period after reading a file.
    /// </summary>
    private readonly TimeSpan _delayInFileRead;

    /// <summary>
    /// Starts routing a batch without awaiting it, so parsing of the next chunk overlaps with
    /// publishing. Only one route is in flight at a time because the previous one is awaited first;
    /// routingTime covers only that wait and the call that starts the route.
    /// </summary>
    protected async Task FlushBufferedMessagesAsync(
      IEnumerable<TLogEntry> messages,
      Stopwatch routingTime, 
      CancellationToken cancel)
    {
      // We don't want to start routing until the last chunk has finished routing.
      if (messages == null || !messages.Any())
      {
        // Empty or null batches leave _lastRouteAsync untouched, so the previous route is still
        // awaited later.
        return;
      }
      await WaitForLastRoutingAsync(routingTime).ConfigureAwait(false);

      // Don't await this call.  We want to do this asynchronously.
      routingTime.Start();
      try
      {
        // The task is stored, not awaited; an exception from it surfaces at the next
        // WaitForLastRoutingAsync.
        _lastRouteAsync = _router.RouteAsync(messages, cancel);
      }
      finally
      {
        routingTime.Stop();
      }
    }

    /// <summary>
    /// Polls one file from its remembered position to end of file, parsing and routing messages
    /// chunk by chunk, and returns byte, line and timing totals.
    /// </summary>
    [Transaction]
    public async Task<PollFileResult> PollFileAsync(
      ILogSource source,
      ILogFileTrackerTransaction trackerTransaction,
      CancellationToken cancel)
    {
      Guard.AgainstNull(source, nameof(source));

      _logger.LogTrace("{member}: Starting operation for {fileName}", nameof(PollFileAsync), source.FileName);

      _metricsLogger.RecordLogPollerStarted(source.Generator, source.FileName);

      var fileName = source.FileName;
      var fileInfo = new FileInfo(fileName);

      var totalTime = Stopwatch.StartNew();
      var routingTime = new Stopwatch();

      if (cancel.IsCancellationRequested)
      {
        totalTime.Stop();
        return PollFileResult.Zero(source, totalTime.Elapsed);
      }

      // Get the position to read the log data from.  We'll only want to remember 
      // the content  we read.
      var startPosition = await trackerTransaction.GetStartPositionAsync(fileInfo, cancel);
      // -1 from the tracker means the file is unchanged, so nothing is read and a zero result is
      // returned.
      if (startPosition == -1)
      {
        _logger.LogTrace(
          "{member}: File has no changes since the last time we read it: {fileName}",
          nameof(PollFileAsync),
          source.FileName);
        totalTime.Stop();
        return PollFileResult.Zero(source, totalTime.Elapsed);
      }

      ulong totalBytesRead = 0, totalLinesRead = 0;
      var lineBuffer = new List<string>();
      IFileChunkInfo lastChunkRead = null;
      var chunksRead = new List<IFileChunkInfo>();
      var eofReached = false;
      while (!eofReached)
      {
        // Each chunk starts where the previous one ended; only the first read uses the tracker's
        // position.
        var startPositionToUse = lastChunkRead?.EndPosition ?? startPosition;
        var chunk = _reader.ReadLines(fileInfo, startPositionToUse, cancel);

        // A null chunk means the file is ignored, locked or gone; the loop stops, but the buffered
        // lines are still parsed and flushed below.
        if (chunk == null)
        {
          _logger.LogTrace("{member}: Read lines produced null result.", nameof(PollFileAsync));
          break;
        }

        _logger.LogTrace(
          "{member}: Read {count} lines in byte range {startPosition}-{endPosition} (content hash: {hash}): {fileName}", nameof(PollFileAsync),
          chunk.Chunk.Count,
          chunk.Info.StartPosition,
          chunk.Info.EndPosition,
          chunk.Info.Hash,
          fileInfo.FullName);

        // Example: a chunk covering bytes 1000 to 1450 adds 450 to the byte total.
        totalBytesRead += (ulong)(chunk.Info.EndPosition - chunk.Info.StartPosition);
        totalLinesRead += (ulong)chunk.Chunk.Count;
        eofReached = chunk.EndOfFileReached;

        // Keep track of it.
        lastChunkRead = chunk.Info;

        if (chunk.Chunk != null)
        {
          var results = new List<TLogEntry>();
          foreach (var line in chunk.Chunk)
          {
            // If the parsing of the line fails, let's move on to the next.  We don't want to punish the 
            // user too much.
            var newMessage = false;
            try
            {
              // A line that starts a new message closes the lines buffered so far, which can span
              // chunk boundaries.
              newMessage = _parser.IsStartOfMessage(line);
            }
            catch (Exception ex)
            {
              _logger.LogError(
                PTEventId.ErrorParsingLogEntry,
                ex,
                $"Error parsing line ({nameof(ILogParser<TLogEntry>.IsStartOfMessage)}) from log file.{Environment.NewLine}File: {{file}}{Environment.NewLine}Raw line: {{rawLine}}",
                fileInfo.FullName,
                line);
              // A line that fails the start-of-message check is dropped and is not added to any
              // message.
              continue;
            }

            // If the new chunk contains a new message, the old ones are completed, 
            // and we must route it.
            if (newMessage)
            {
              // Parse the current message (if it has started) before starting a new one.
              results.AddRange(ParseMessages(source, lineBuffer));

              // Start a new one
              lineBuffer.Clear();
              // Continuation lines are only kept once a start line has been seen; lines before the
              // first start line are discarded.
              _messageStarted = true;
              lineBuffer.Add(line);
            }
            else if (_messageStarted)
            {
              lineBuffer.Add(line);
            }
          }

          // parse the last chunk once the end of the file is reached; otherwise the buffered
          // lines may continue in the next chunk.
          if (eofReached)
          {
            results.AddRange(ParseMessages(source, lineBuffer));
          }

          // Awaiting here waits only for the previous route, not for this batch.
          await FlushBufferedMessagesAsync(results, routingTime, cancel).ConfigureAwait(false);
          
          // Remember the chunks read so far.
          await RememberChunksAsync(
            trackerTransaction,
            fileInfo,
            chunksRead).ConfigureAwait(false);
          // Positions recorded here exclude the chunk just read, which is added below and
          // remembered on the next pass or at the end.
          chunksRead.Clear();
        }

        // Remember this one - we'll get the full end position if a new chunk was found.
        chunksRead.Add(lastChunkRead);

        if (!eofReached)
        {
          // Wait a bit before reading the next chunk - if we are getting behind, we
          // don't want to delay too much before starting to catch up.
          await Task.Delay(_delayInFileRead, cancel).ConfigureAwait(false);
        }
      }

      // flush the final buffer of messages.
      var parsedMessages = ParseMessages(source, lineBuffer);
      // Lines still buffered at end of file are treated as a complete message; a message
      // continuing in later writes is split.
      await FlushBufferedMessagesAsync(parsedMessages, routingTime, cancel).ConfigureAwait(false);

      // Wait for the last one to finish routing, so our statistics are accuration. 
      await Task.WhenAll(
        WaitForLastRoutingAsync(routingTime),
          RememberChunksAsync(
            trackerTransaction,
            fileInfo,
            chunksRead)).ConfigureAwait(false);

      totalTime.Stop();

      var result = new PollFileResult(source, totalBytesRead, totalLinesRead, totalTime.Elapsed, routingTime.Elapsed);

      _logger.LogTrace(
        "{member}: Log poller completed: {fileName}, {@details}",
        nameof(PollFileAsync),
        source.FileName,
        new { result.TotalTime, result.RoutingTime, result.TotalBytesRead, result.TotalLinesRead });
      // Metrics are only recorded for a full poll; the early Zero returns record only the start.
      _metricsLogger.RecordLogPollerCompleted(result.Source.Generator, result.TotalTime, result.RoutingTime, result.TotalBytesRead, result.TotalLinesRead);

      return result;
    }

    /// <summary>
    /// Parses the buffered lines as one message group and always clears the buffer and the started
    /// flag, even if parsing throws. An empty buffer yields an empty sequence.
    /// </summary>
    private IEnumerable<TLogEntry> ParseMessages(ILogSource logSource, List<string> lineBuffer)
    {
      if (lineBuffer.Count == 0)
      {
        return Enumerable.Empty<TLogEntry>();
      }

      var parsedMessages = ImmutableArray<TLogEntry>.Empty;
      try
      {
        
        // A parse failure drops the whole group after logging it; an empty array is returned.
        parsedMessages = _parser.ParseMessage(lineBuffer, logSource);
      }
      catch (Exception ex)
      {
        _logger.LogError(
          PTEventId.ErrorParsingLogEntry,
          ex,
          $"Error parsing lines from log file.{Environment.NewLine}File: {{file}}{Environment.NewLine}Raw lines: {{rawLines}}",
          logSource.FileName,
          lineBuffer);
      }
      finally
      {
        _messageStarted = false;
        lineBuffer?.Clear();
      }

      return parsedMessages;
    }

    private async Task RememberChunksAsync(
      ILogFileTrackerTransaction transaction,
      FileInfo fileInfo, 
      IList<IFileChunkInfo> chunks)
    {
      await transaction.RememberChunksAsync(fileInfo, chunks).ConfigureAwait(false);
    }

    /// <summary>
    /// Adds the time spent waiting on the previous route to routingTime; a failed route rethrows
    /// here.
    /// </summary>
    private async Task WaitForLastRoutingAsync(Stopwatch routingTime)
    {
      if (_lastRouteAsync != null)
      {
        routingTime.Start();
        try
        {
          await _lastRouteAsync.ConfigureAwait(false);
        }
        finally
        {
          routingTime.Stop();
        }
      }
    }

  }
}
