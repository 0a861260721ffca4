namespace Seldavex.PowerTools.Server;

using System;

/// <summary>
/// Stateless singleton; every call returns a new poller with its own stopwatch.
/// </summary>
internal sealed class JobPollerFactory : IJobPollerFactory
{
    internal static IJobPollerFactory Default { get; } = new JobPollerFactory();

    private JobPollerFactory() { }

    public IJobPoller CreateJobPoller(TimeSpan recommendedInterval, TimeSpan initialInterval)
        => new JobPoller(recommendedInterval, initialInterval);
}
