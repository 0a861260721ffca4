/*
 * Writes performance items to daily rolling files under a "performance" folder in the agent log
 * directory. Enqueue expands each batch with a copy of every item for each missed poll time and
 * pushes it into an Rx subject; the subject is observed on the task pool and buffered, and
 * WriteItems sorts each buffered group and writes one log line per item. Dispose ends the
 * subscription and then the subject.
 */
using System;
using System.Collections.Immutable;
using System.Linq;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Text;
using Microsoft.Extensions.Logging;
using Serilog;
using ILogger = Microsoft.Extensions.Logging.ILogger;

namespace Seldavex.PowerTools.Server.Agent.Background.Performance
{
    /// <summary>
    /// Writes rolling log files to a rolling activity log directory.
    /// Log items are applied to queue then written, in batches, after 5 seconds or when 100 items are detected.
    /// </summary>
    internal sealed class PerformanceLogSink : IPerformanceLogSink
    {
        private const string LOG_LINE_TEMPLATE = "{Message}{NewLine}";

        private readonly Subject<ImmutableArray<PerformanceLogItem>> _subject;
        private readonly IDisposable _subscription;
        private ILogger _appLog;
        private readonly Serilog.ILogger _performanceLog;
        private readonly StringBuilder _sb;
        private bool disposed;

        public PerformanceLogSink(ITableauAgentEnvironment agentEnv, ILogger appLog)
        {
            _sb = new StringBuilder();
            _appLog = appLog;
            Directory = System.IO.Path.Combine(agentEnv.LogDirectory, "performance");
            if (!System.IO.Directory.Exists(Directory))
            {
                System.IO.Directory.CreateDirectory(Directory);
            }

            // The template is only the message and a newline, so each line is exactly the text
            // built by PerformanceLogItem; files are named by date and the 31 newest are kept.
            _performanceLog = new LoggerConfiguration()
                .WriteTo.RollingFile(pathFormat: System.IO.Path.Combine(Directory, "{Date}.log"),
                    outputTemplate: LOG_LINE_TEMPLATE, retainedFileCountLimit: 31)
                .CreateLogger();

            _subject = new Subject<ImmutableArray<PerformanceLogItem>>();
            // Buffer closes a group after 5 seconds or after 100 Enqueue calls, whichever comes
            // first, counting arrays rather than items. Groups closed by the timer can be empty,
            // which WriteItems ignores.
            _subscription = _subject.ObserveOn(TaskPoolScheduler.Default)
                                    .Buffer(TimeSpan.FromSeconds(5), 100)
                                    .Subscribe(WriteItems);
        }

        private void WriteItems(System.Collections.Generic.IList<ImmutableArray<PerformanceLogItem>> itemBatch)
        {
            if (itemBatch == null || itemBatch.Count < 1)
            {
                return;
            }

            // Write in time order. Sub-order is done to meet what Test Reliability expects.
            var items = itemBatch.SelectMany(i => i)
                                 .OrderBy(i => i.CollectionTime)
                                 .ThenBy(i => i.PerformanceValueType)
                                 .ThenBy(i => i.HardwareName)
                                 .ToImmutableArray();
            // The shared StringBuilder is cleared after each line, so every log entry holds one
            // item; Rx delivers buffers to this subscriber one at a time, so two batches never use
            // the builder at once.
            foreach (var item in items)
            {
                item.AppendPerformanceLogMessage(_sb);
                _performanceLog.Information(_sb.ToString());
                _sb.Clear();
            }

            _appLog.LogDebug("Wrote {0} entries to performance log.", items.Length);
        }

        private ImmutableArray<PerformanceLogItem> MergeMissedItems(
            System.Collections.Generic.IEnumerable<PerformanceLogItem> items,
            System.Collections.Generic.IEnumerable<DateTime> missedCollectionTimestampsUtc)
        {
            var builder = ImmutableArray.CreateBuilder<PerformanceLogItem>();
            // For 3 items and 2 missed timestamps the result has 9 entries, each original followed
            // by its 2 copies; the sort in WriteItems puts them back in time order.
            foreach (var i in items)
            {
                // Copy unchanged
                builder.Add(i);

                // Copy with updated timestamp
                foreach (var missedTimestamp in missedCollectionTimestampsUtc)
                {
                    builder.Add(i.CopyWithNewTimestamp(missedTimestamp));
                }
            }

            return builder.ToImmutable();
        }

        public string Directory { get; }

        public void Enqueue(ImmutableArray<PerformanceLogItem> newPerformanceLogItems,
            System.Collections.Generic.IEnumerable<DateTime> missedCollectionTimestampsUtc)
        {
            // Enqueue returns once the batch is handed to the subject; writing happens later on
            // the task pool.
            var itemBatch = MergeMissedItems(newPerformanceLogItems, missedCollectionTimestampsUtc);

            // Observable writes batch log
            _subject.OnNext(itemBatch);
        }

        private void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    // Detaches WriteItems before the subject itself is disposed.
                    _subscription?.Dispose();
                    _subject?.Dispose();
                }

                disposed = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }
    }
}
