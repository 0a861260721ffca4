/*
 * Polls a performance query on a timer and hands each result to a processor. Subclasses supply the
 * query, log name and metrics type; Start arms the timer, and each tick runs PollPerformance,
 * which uses _guard as a busy flag so that overlapping ticks are recorded as missed timestamps
 * instead of running. The next successful poll sends those timestamps along with its items and
 * then clears them. Errors are logged and swallowed so the timer keeps firing.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Microsoft.Extensions.Logging;
using NewRelic.Api.Agent;
using Seldavex.PowerTools.Server.Common.Diagnostics;
using Seldavex.PowerTools.Server.Common.Diagnostics.MetricAttributes;
using ILogger = Microsoft.Extensions.Logging.ILogger;
using Timer = System.Threading.Timer;
using TraceAttribute = NewRelic.Api.Agent.TraceAttribute;


namespace Seldavex.PowerTools.Server.Agent.Background.Performance
{
    public abstract class PerformanceCollector<T> : IDisposable
    {
        private static readonly TimeSpan POLL_RATE = TimeSpan.FromSeconds(60);

        private readonly IPerformanceProcessor<T> _processor;
        private readonly IClock _clock;
        private readonly Stopwatch _swPoll;
        private ManualResetEventSlim _guard;
        private readonly Timer _timer;
        /// <summary>
        /// Used as a set, with every value left null; a tick that finds the guard busy adds its
        /// time here.
        /// </summary>
        private readonly ConcurrentDictionary<DateTime, object> _missedPollTimestamps;
        private bool disposed;

        protected abstract string LogName { get; }
        protected abstract ProcessorTypeValue ProcessorMetricsType { get; }

        public PerformanceCollector(IPerformanceProcessor<T> processor, IClock clock, ILogger logger, IMetricsLogger metricsLogger)
        {
            _processor = Guard.AgainstNull(processor, nameof(processor));
            _clock = Guard.AgainstNull(clock, nameof(clock));
            Logger = Guard.AgainstNull(logger, nameof(logger));
            MetricsLogger = Guard.AgainstNull(metricsLogger, nameof(metricsLogger));

            _swPoll = new Stopwatch();
            _guard = new ManualResetEventSlim();
            // Created disabled, with due time and period of -1; nothing polls until Start.
            _timer = new Timer(PollPerformance, null, -1, -1);
            _missedPollTimestamps = new ConcurrentDictionary<DateTime, object>();
        }

        protected ILogger Logger { get; }
        protected IMetricsLogger MetricsLogger { get; }
        protected abstract IPerformanceQuery<T> CreateQuery(ILogger logger);

        [Trace]
        protected virtual void OnBeforeQuery()
        {
        }

        [Transaction]
        protected void PollPerformance(object state)
        {
            var collectionTime = _clock.UtcNow;
            MetricsLogger.StartPollingTransaction(ProcessorMetricsType);

            // A null guard means the collector was disposed; a set guard means the previous poll
            // is still running. Both cases count the tick as missed, after the polling transaction
            // has already been started.
            if (_guard == null || _guard.IsSet)
            {
                _missedPollTimestamps.GetOrAdd(collectionTime, (object)null);
                return;
            }

            _guard.Set();

            try
            {
                var sw = Stopwatch.StartNew();

                OnBeforeQuery();

                var result = CreateQuery(Logger).Execute();

                sw.Stop();

                var results = new PerformancePollResult<T>(
                    collectionTimestampUtc: collectionTime,
                    missedCollectionTimestampsUtc: _missedPollTimestamps.Keys.ToArray(),
                    items: result);

                _processor.Enqueue(results);

                // _swPoll is only started in the finally below, so the first poll logs zero
                // elapsed time.
                Logger.LogDebug("Recorded " + LogName + " ({0} since last poll, processed {1} missed entries, query took {2}).",
                    _swPoll.Elapsed, _missedPollTimestamps.Count, sw.Elapsed);

                // Clearing only on success means timestamps missed before a failed poll carry over
                // to the next good one.
                _missedPollTimestamps.Clear();
            }
            catch (Exception ex) when (!LogExceptionAndReturnFalse(ex, "Error during " + GetType().Name + " polling"))
            {
            }
            finally
            {
                _guard?.Reset();

                _swPoll.Restart();
            }
        }

        /// <summary>
        /// Returning false becomes true in the filter, so the catch always runs: the error is
        /// logged and swallowed.
        /// </summary>
        private bool LogExceptionAndReturnFalse(Exception ex, string msg)
        {
            Logger.LogError(ex, msg);
            return false;
        }

        public void Start(TimeSpan? startDelay = null)
        {
            // The first tick fires after startDelay, immediately by default, then every 60
            // seconds.
            _timer.Change(startDelay ?? TimeSpan.Zero, POLL_RATE);
        }

        private void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    _timer.Change(-1, -1);
                    _timer.Dispose();
                    _guard?.Dispose();
                    // Nulling the guard makes a callback arriving after disposal take the
                    // missed-timestamp path instead of touching a disposed event.
                    _guard = null;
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
