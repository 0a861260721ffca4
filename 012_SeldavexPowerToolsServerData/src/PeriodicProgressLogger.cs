/*
 * Throttles progress reports so that the callback runs at most once per tick interval. Each Report
 * compares the current clock time with the time of the last tick and forwards the stopwatch's
 * elapsed time and the reported value only when enough time has passed.
 */
namespace Seldavex.PowerTools.Server.Data
{
    using System;
    using System.Diagnostics;
    
    public class PeriodicProgressLogger<T> : IProgress<T>
    {
        private readonly Stopwatch _timer;
        private readonly TimeSpan _tickInterval;
        private readonly Action<TimeSpan,T> _tickAction;
        private DateTime? _lastTick;

        public PeriodicProgressLogger(Stopwatch timer, TimeSpan tickInterval, Action<TimeSpan, T> tickAction)
        {
            _timer = timer ?? throw new ArgumentNullException(nameof(timer));
            _tickInterval = tickInterval;
            _tickAction = tickAction ?? throw new ArgumentNullException(nameof(tickAction));
        }

        public void Report(T value)
        {
            var now = Clock.Default.UtcNow;
            var elapsed = _timer.Elapsed;
            // Before any tick, the stopwatch's elapsed time stands in for the gap. With a 10 s
            // interval and 3 s elapsed, the first report is skipped and later reports keep using
            // elapsed until it reaches 10 s.
            var elapsedSinceLastTick = _lastTick != null ? now - _lastTick.Value : elapsed;
            if (elapsedSinceLastTick >= _tickInterval)
            {
                _tickAction(elapsed, value);
                _lastTick = now;
            }
        }
    }
}
