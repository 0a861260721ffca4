/*
 * Sends parsed log messages to a message queue. RouteAsync first runs them through FilterMessages,
 * which sorts them by UTC timestamp, applies the optional caller filter and clears their raw text.
 * It then groups them with the batch function and publishes the batches. While publishing fails
 * with an error that CanRetryException accepts, it waits ten seconds and tries again. Any other
 * error leaves RouteAsync at once, and a cancelled token stops further attempts at the loop check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MassTransit;
using Microsoft.Extensions.Logging;
using RabbitMQ.Client.Exceptions;
using Seldavex.PowerTools.Globalization;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.LogMonitoring;
using Seldavex.PowerTools.Server.Common.Messaging;

namespace Seldavex.PowerTools.Server.Agent.LogMonitoring
{
  public class MessageQueueLogRouter<TLogMessage, TLogMessageBatch> : ILogRouter<TLogMessage>
    where TLogMessage : class, ILogMessage
    where TLogMessageBatch : class
  {
    public MessageQueueLogRouter(
      IMessageQueueClient messageQueue,
      ITaskDelayer taskDelayer,
      ILogger<MessageQueueLogRouter<TLogMessage, TLogMessageBatch>> logger,
      Func<IEnumerable<TLogMessage>, IEnumerable<TLogMessageBatch>> batch,
      Func<IEnumerable<TLogMessage>, IEnumerable<TLogMessage>> filter = null)
    {
      _messageQueue = Guard.AgainstNull(messageQueue, nameof(messageQueue));
      _taskDelayer = Guard.AgainstNull(taskDelayer, nameof(taskDelayer));
      _logger = Guard.AgainstNull(logger, nameof(logger));
      _batch= Guard.AgainstNull(batch, nameof(batch));
      // The filter is optional; when it is null, FilterMessages only sorts the messages and clears
      // their raw text.
      _filter = filter;
    }

    public async Task RouteAsync(IEnumerable<TLogMessage> messages, CancellationToken cancel)
    {
      Guard.AgainstNull(messages, nameof(messages));

      messages = FilterMessages(messages);
      // If nothing is left after filtering, nothing is published or logged.
      if (!messages.Any())
      {
        return;
      }

      var batches = _batch(messages);

      // If the token is already cancelled, the loop body never runs and nothing is published, yet
      // the method still completes without an error.
      while (!cancel.IsCancellationRequested)
      {
        try
        {
          // This is an enumerable, which will apply the batching function to the
          // messages at this point.
          await _messageQueue.PublishManyAsync(batches, cancel).ConfigureAwait(false);

          _logger.LogTrace(
            "Routed {messageCount} {messageType} messages in {batchCount} {batchType} batches.", 
            messages.Count(), 
            typeof(TLogMessage).Name, 
            batches.Count(),
            typeof(TLogMessageBatch).Name);

          // The retry loop is left only after a publish succeeds.
          break;
        }
        catch (Exception ex) when (CanRetryException((ex)))
        {
          // Only errors accepted by CanRetryException get here; any other exception goes straight
          // to the caller.
          _logger.LogError(PTEventId.ErrorRoutingLogMessages, ex, "Error routing {type} messages.", typeof(TLogMessage).Name);

          _logger.LogWarning(
            PTEventId.WaitForRouting,
            "Waiting {waitTime} seconds to retry {type} routing.",
            ROUTER_WAIT_TIME.TotalSeconds.ToString("N0", PTCulture.Default),
            typeof(TLogMessage).Name);
          // With the ten-second wait, three failed publishes hold back routing by about thirty
          // seconds before the fourth attempt.
          await _taskDelayer.Delay(ROUTER_WAIT_TIME, cancel).ConfigureAwait(false);
        }
      }
    }

    /// <summary>
    /// The same fixed pause is used between all publish attempts; the warning prints it with no
    /// decimals, as 10.
    /// </summary>
    internal static readonly TimeSpan ROUTER_WAIT_TIME = TimeSpan.FromSeconds(10.0);

    protected IEnumerable<TLogMessage> FilterMessages(IEnumerable<TLogMessage> messages)
    {
      Guard.AgainstNull(messages, nameof(messages));
      // Empty input is returned as it is, without sorting or filtering.
      if (!messages.Any())
      {
        return messages;
      }

      // Must order the messages by timestamp, since may have been build via zip logs or
      // multiple threads.
      messages = messages.OrderBy(m => m.TimestampUtc);

      // Apply the caller's filter, if any.
      if (_filter != null)
      {
        // The filter receives the sequence already sorted, so it sees the messages in timestamp
        // order.
        messages = _filter(messages);
      }

      // Raw logs are huge, and the message queue doesn't like those, so drop the raw text.
      foreach (var entry in messages)
      {
        // This changes the message objects themselves, so any other reference the caller holds to
        // a message also loses its raw text.
        entry.Raw = null;
      }

      return messages;
    }

    private readonly Func<IEnumerable<TLogMessage>, IEnumerable<TLogMessageBatch>> _batch;

    private readonly Func<IEnumerable<TLogMessage>, IEnumerable<TLogMessage>> _filter;

    /// <summary>
    /// MassTransit/RabbitMQ client.
    /// </summary>
    private readonly IMessageQueueClient _messageQueue;

    /// <summary>
    /// For waiting to retry.
    /// </summary>
    private readonly ITaskDelayer _taskDelayer;

    /// <summary>
    /// For logging
    /// </summary>
    private readonly ILogger<MessageQueueLogRouter<TLogMessage, TLogMessageBatch>> _logger;

    /// <summary>
    /// Three kinds of error count as retryable: a closed connection, a message that was not
    /// acknowledged, and errors that the extension method reports as returned messages.
    /// </summary>
    private static bool CanRetryException(Exception exception) =>
      exception is AlreadyClosedException ||
      exception is MessageNotAcknowledgedException ||
      exception.IsRabbitMQMessageReturnedException();
  }
}
