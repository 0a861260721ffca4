/*
 * Pending request count and duration deltas for one view, keyed by a view id that the
 * constructor's guard checks against negatives.
 */
namespace Seldavex.PowerTools.Server.Data.Models;

public class ViewRequestAggregationUpdate
{

    public long ViewId { get; }

    public long RequestCountChange { get; set; }

    public double RequestDurationChange { get; set; }

    public ViewRequestAggregationUpdate(long viewId) => ViewId = Guard.AgainstNumbersLessThanZero(viewId, nameof(viewId));
}
