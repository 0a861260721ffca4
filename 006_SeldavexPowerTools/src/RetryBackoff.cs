using System;
using System.Threading;
using System.Threading.Tasks;

namespace Seldavex.PowerTools;

/// <summary>
/// Counts the attempts of an operation that is retried up to <paramref name="MaxAllowedTries"/> times,
/// waiting longer after each failure: 1 s, 2 s, 4 s... up to one minute.
/// </summary>
/// <param name="MaxAllowedTries">The number of attempts allowed, the first included.</param>
public sealed record RetryBackoff(int MaxAllowedTries)
{
    private static readonly TimeSpan MaxWaitTime = TimeSpan.FromMinutes(1);

    /// <summary>The number of the current attempt, starting at 1.</summary>
    public int TryCount { get; private set; } = 1;

    /// <summary>True while the current attempt is not the last allowed one.</summary>
    public bool CanRetry => TryCount < MaxAllowedTries;

    /// <summary>The time to wait after the current attempt failed.</summary>
    public TimeSpan CalculateRetryWaitTime()
    {
        var seconds = Math.Pow(2, TryCount - 1);
        return seconds >= MaxWaitTime.TotalSeconds ? MaxWaitTime : TimeSpan.FromSeconds(seconds);
    }

    /// <summary>Waits the retry time, then counts the next attempt.</summary>
    public async Task WaitForRetryAsync(CancellationToken cancel)
    {
        await Task.Delay(CalculateRetryWaitTime(), cancel).ConfigureAwait(false);
        TryCount++;
    }
}
