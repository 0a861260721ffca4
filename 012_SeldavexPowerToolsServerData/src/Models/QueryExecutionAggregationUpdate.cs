/*
 * Pending deltas to one query's aggregated count, duration and returned rows, plus an optional
 * start timestamp.
 */
using System;

namespace Seldavex.PowerTools.Server.Data.Models;

public class QueryExecutionAggregationUpdate
{
    public QueryExecutionAggregationUpdate(long queryId)
        => QueryId = Guard.AgainstNumbersLessThanOrEqualToZero(queryId, nameof(queryId));


    public long QueryId { get; }

    public long QueryCountChange { get; set; }

    public double QueryDurationChange { get; set; }

    public long QueryReturnedRowsChange { get; set; }

    public DateTime? StartTimestampUtcMax { get; set; }

    /// <summary>
    /// Deltas must be exactly zero to count as unchanged. With all deltas zero and no timestamp the
    /// result is false, and a NaN duration counts as a change.
    /// </summary>
    public bool HasChanges => QueryCountChange != 0
                              || QueryDurationChange != 0
                              || QueryDurationChange != 0
                              || QueryReturnedRowsChange != 0
                              || StartTimestampUtcMax != null;
}
