namespace Seldavex.PowerTools.Server;

using System;
using System.Threading;
using System.Threading.Tasks;

/// <summary>
/// Paces status polling: starts at the initial interval, doubles it each time RecommendedInterval
/// has elapsed, and settles on RecommendedInterval.
/// </summary>
internal sealed class JobPoller : IJobPoller
{
    private readonly IStopwatch _stopwatch;
    private TimeSpan _currentInterval;

    internal JobPoller(TimeSpan recommendedInterval, TimeSpan initialInterval)
        : this(recommendedInterval, initialInterval, new StopwatchWrapper()) { }

    /// <summary>
    /// Both intervals must be strictly positive, and the stopwatch must not be null.
    /// </summary>
    internal JobPoller(TimeSpan recommendedInterval, TimeSpan initialInterval, IStopwatch stopwatch)
    {
        if (recommendedInterval <= TimeSpan.Zero)
        {
            throw new ArgumentOutOfRangeException(nameof(recommendedInterval));
        }

        if (initialInterval <= TimeSpan.Zero)
        {
            throw new ArgumentOutOfRangeException(nameof(initialInterval));
        }

        if (stopwatch == null)
        {
            throw new ArgumentNullException(nameof(stopwatch));
        }

        RecommendedInterval = recommendedInterval;
        _stopwatch = stopwatch;
        // A running stopwatch means the interval is still growing. When the start interval already
        // exceeds the recommended one, the stopwatch is never started, so the getter returns
        // RecommendedInterval from the first call.
        if (initialInterval > recommendedInterval)
        {
            // Performance optimization - don't have to compare intervals every time.
            _currentInterval = recommendedInterval;
        }
        else
        {
            _stopwatch.Start();
            _currentInterval = initialInterval;
        }
    }

    public TimeSpan RecommendedInterval { get; }

    // The current interval starts out at the initial interval and doubles each time
    // RecommendedInterval has elapsed, until it reaches RecommendedInterval. Once it has
    // reached RecommendedInterval, switch from incrementing the Interval to using the
    // recommended value.
    public TimeSpan CurrentInterval
    {
        // Example: initial 1s, recommended 5s. This returns 1s until 5s have passed, then 2s, then
        // 4s, then 8s, which is capped to 5s and stops the stopwatch. Doubling happens only when
        // the getter is read.
        get
        {
            if (!_stopwatch.IsRunning)
            {
                // We switched to using the RecommendedInterval, CurrentInterval equals RecommendedInterval.
                return RecommendedInterval;
            }

            if (_stopwatch.Elapsed < RecommendedInterval)
            {
                return _currentInterval;
            }

            // Double the size of the interval.
            _currentInterval += _currentInterval;

            // If the interval is now >= the recommended value, switch
            // to using the recommended value by stopping the stop watch.
            if (_currentInterval >= RecommendedInterval)
            {
                // A stopped stopwatch is the lasting signal that the cap was reached. Later reads
                // take the first branch and do not double again.
                _stopwatch.Stop();
                return RecommendedInterval;
            }

            // Start timing the new interval.
            _stopwatch.Restart();

            return _currentInterval;
        }
    }

    /// <summary>
    /// The interval is read once per sleep, so each sleep may move the doubling schedule forward.
    /// </summary>
    public Task SleepForCurrentInterval(CancellationToken cancel)
        => Task.Delay(CurrentInterval, cancel);

    /// <summary>
    /// Adapts System.Diagnostics.Stopwatch to IStopwatch, so tests can pass in a controllable clock
    /// through the other constructor.
    /// </summary>
    private sealed class StopwatchWrapper : IStopwatch
    {
        private readonly System.Diagnostics.Stopwatch _stopwatch = new();

        internal StopwatchWrapper() { }

        bool IStopwatch.IsRunning => _stopwatch.IsRunning;

        TimeSpan IStopwatch.Elapsed => _stopwatch.Elapsed;

        void IStopwatch.Start()
        {
            _stopwatch.Start();
        }

        void IStopwatch.Stop()
        {
            _stopwatch.Stop();
        }

        void IStopwatch.Restart()
        {
            _stopwatch.Restart();
        }
    }
}
