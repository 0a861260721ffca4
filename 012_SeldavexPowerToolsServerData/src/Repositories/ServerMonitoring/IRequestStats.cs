/*
 * Read-only shape for aggregate statistics over a set of requests. It holds a total count, the
 * first and last occurrences with their ids and timestamps, and request duration figures. The
 * query duration figures are nullable, so they can be absent while the request figures always have
 * a value.
 */
using System;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    public interface IRequestStats {
        long TotalRequests { get; }

        long FirstOccurrenceId { get; }

        DateTime? FirstOccurrenceStartUtc { get; }

        long LastOccurrenceId { get; }

        DateTime? LastOccurrenceEndUtc { get; }

        TimeSpan AverageDuration { get; }

        TimeSpan MaxDuration { get; }

        long MaxDurationOccurrenceId { get; }

        TimeSpan? AverageQueryDuration { get; }

        long? MaxQueryDurationOccurrenceId { get; }

        TimeSpan? MaxQueryDuration { get; }
    }
}
