using System.Net.Http.Headers;
using System.Text.RegularExpressions;

namespace Seldavex.PowerTools.Server.Throttling;

/// <summary>
/// Throttles requests that match a certain URL pattern.
/// </summary>
internal sealed record UrlPatternThrottle : IUrlPatternThrottle
{
    /// <summary>
    /// Record equality compares every field, including this lock, so two separately constructed
    /// throttles never compare equal; a copy made with a with-expression shares the lock and
    /// pending task.
    /// </summary>
    private readonly Regex _pattern;
    private readonly TimeSpan _limit;
    private readonly object _lock;
    private Task _task;

    public UrlPatternThrottle(Regex Pattern, TimeSpan Limit)
    {
        _pattern = Pattern;
        _limit = Limit;
        _lock = new();
        // Starts completed so the first matching request does not wait.
        _task = Task.CompletedTask;
    }

    /// <summary>
    /// Gets the pattern that determines if this throttle should be used.
    /// </summary>
    public Regex Pattern
    {
        get => _pattern;
        init => _pattern = value;
    }

    /// <summary>
    /// Gets the amount of time to wait after a request to start another request.
    /// </summary>
    public TimeSpan Limit
    {
        get => _limit;
        init => _limit = value;
    }

    internal Task Task
    {
        get => _task;

        private set
        {
            _task = value;
        }
    }

    /// <summary>
    /// Determines if the throttle is an appropriate match for the request.
    /// </summary>
    /// <param name="request">An HTTP request.</param>
    /// <returns>A value indicating whether the throttle is suitable for the request.</returns>
    public bool Matches(HttpRequestMessage request)
    {
        // A request with no URI is tested against an empty string.
        var url = request.RequestUri?.ToString() ?? string.Empty;
        return Pattern.IsMatch(url);
    }

    public void Reset()
    {
        lock (_lock)
        {
            // Each reset restarts the gap from now, so the next request waits the full limit after
            // the latest reset.
            Task = Task.Delay(Limit);
        }
    }

    public async Task WaitAsync(TimeSpan timeout, CancellationToken cancel)
    {
        // Throws TimeoutException or OperationCanceledException without stopping the pending
        // delay.
        await Task.WaitAsync(timeout, cancel);
    }

    public void Deconstruct(out Regex Pattern, out TimeSpan Limit)
    {
        Pattern = this.Pattern;
        Limit = this.Limit;
    }
}
