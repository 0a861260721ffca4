using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Common.LogMonitoring;

namespace Seldavex.PowerTools.Server.Agent.Background.Simulation
{
    /// <summary>
    /// Releases waiting log messages across sources in global timestamp order. Nothing is released
    /// until every registered source has a message pending, so a source that submits in its own
    /// time order can't later offer something earlier than what was already released.
    /// </summary>
    public class OrderedSimulationCoordinator : ISimulationCoordinator
    {
        private readonly object _sync = new object();
        private readonly Dictionary<ILogSource, SourceQueue> _sources = new Dictionary<ILogSource, SourceQueue>(ILogSourceComparer.Instance);

        public void RegisterLogSource(ILogSource source)
        {
            lock (_sync)
            {
                // A source unregistered while still holding messages stays in the map. Registering
                // it again reuses that queue and its pending messages.
                if (_sources.TryGetValue(source, out var queue))
                {
                    queue.IsRegistered = true;
                }
                else
                {
                    // SourceQueue initializes into the not-registered state, so we have to
                    // manually set it
                    _sources.Add(source, new SourceQueue(source)
                    {
                        IsRegistered = true
                    });
                }
            }
        }

        public void UnregisterLogSource(ILogSource source)
        {
            lock (_sync)
            {
                if (_sources.TryGetValue(source, out var queue))
                {
                    queue.IsRegistered = false;
                    if (!queue.HasMessage) // No point in purging the queue if it has no messages anyway
                        _sources.Remove(source); // If this source has no messages, we can purge the queue to free memory.
                }

                // An unregistered source no longer holds up the flush, so messages that were
                // waiting on it may now be released.
                FlushIfReady();
            }
        }

        public Task WhenReady(ILogSource source, DateTime messageTimestamp, CancellationToken cancel)
        {
            lock (_sync)
            {
                // Present only while registered, or while unregistered but still holding messages.
                if (!_sources.TryGetValue(source, out var queue))
                    throw new InvalidOperationException($"Log source is not registered: {source}");

                var task = queue.WhenReady(messageTimestamp, cancel);
                
                // If we ended up canceling this one, we would mark the queue as ready but there
                // is no message to flush, which causes an empty "flushed" log
                if (!cancel.IsCancellationRequested)
                    FlushIfReady(); // or we might complete another source's task
                
                
                // Important that we release the lock before returning the task
                return task;
            }
        }

        private void FlushIfReady()
        {
            // Unregistered sources aren't waited for, but their remaining messages still take part
            // in the ordering.
            bool AtLeastOneMessagePendingAndAllRegisteredSourcesAccountedFor() =>
                    _sources.Values.Any(x => x.HasMessage)
                    && _sources.Values.Where(x => x.IsRegistered)
                        .All(x => x.HasMessage);
            
            SourceQueue SourceWithMinTimestamp() => 
                _sources.Values.Where(x => x.HasMessage)
                    .OrderBy(x => x.MinTimestamp)
                    .First();

            lock (_sync)
            {
                // One message is released per pass, and the loop stops as soon as a registered
                // source runs dry. Example: A holds 10:00 and 10:05, B holds 10:02. A's 10:00 and
                // then B's 10:02 are released, and A's 10:05 waits for B's next message.
                while (AtLeastOneMessagePendingAndAllRegisteredSourcesAccountedFor()) 
                {
                    var target = SourceWithMinTimestamp();
                    target.FlushEarliestMessage();
                    if (!target.HasMessage && !target.IsRegistered)
                        _sources.Remove(target.LogSource); // If this source has no messages, we can purge the queue to free its memory.
                }
            }
        }

        private class SourceQueue
        {
            private MessageHandle? _earliestMessage; // Earliest message in the queue
            private readonly List<MessageHandle> _pendingMessages = new List<MessageHandle>(); // For now we're implementing a linear search, unless start to see major perf hit

            public SourceQueue(ILogSource logSource)
            {
                LogSource = logSource;
            }

            public ILogSource LogSource { get; }

            public bool IsRegistered { get; set; }
            
            public bool HasMessage => _earliestMessage != null;

            public DateTime? MinTimestamp => _earliestMessage?.Timestamp;

            public void FlushEarliestMessage()
            {
                if (_earliestMessage == null)
                    return;

                var message = _earliestMessage;

                _pendingMessages.Remove(message);
                
                // Re-sorts on every flush. OrderBy is stable, so equal timestamps leave in
                // insertion order.
                _earliestMessage = _pendingMessages.OrderBy(x => x.Timestamp).FirstOrDefault();
                
                message.Task.TrySetResult(true);
            }

            public Task WhenReady(DateTime messageTimestamp, CancellationToken cancel)
            {
                var source = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);

                // An already-canceled token runs this at once. The canceled handle stays queued
                // and still counts as pending. When it is flushed later, TrySetResult has no
                // effect.
                var registration = cancel.Register(() => source.TrySetCanceled(cancel));
                source.Task.ContinueWith(_ => registration.Dispose(), TaskScheduler.Default);
                    
                var handle = new MessageHandle(messageTimestamp, source);

                _pendingMessages.Add(handle);
                
                // Strict less-than, so with equal timestamps the earlier arrival stays the
                // earliest.
                if (_earliestMessage == null || messageTimestamp < _earliestMessage.Timestamp)
                    _earliestMessage = handle;

                return source.Task;
            }

            private class MessageHandle
            {
                public MessageHandle(DateTime timestamp, TaskCompletionSource<bool> task)
                {
                    Timestamp = timestamp;
                    Task = task;
                }

                public DateTime Timestamp { get; }

                /// <summary>
                /// The task we completed to indicate the message was handled.
                /// </summary>
                public TaskCompletionSource<bool> Task { get; }
            }
        }
    }
}
