/*
 * Pending query count and duration deltas for one view. Its guard admits zero as a view id, unlike
 * the query update's guard.
 */
namespace Seldavex.PowerTools.Server.Data.Models;

public class ViewQueryAggregationUpdate
{
    public long ViewId { get; }

    public long QueryCountChange { get; set; }

    public double QueryDurationChange { get; set; }

    public ViewQueryAggregationUpdate(long viewId) => ViewId = Guard.AgainstNumbersLessThanZero(viewId, nameof(viewId));
}
