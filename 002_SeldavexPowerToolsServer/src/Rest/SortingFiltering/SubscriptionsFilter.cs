using System;
using System.Collections.Generic;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Rest.SortingFiltering;

/// <summary>
/// Filter for listing subscriptions; it can only filter by creation time.
/// </summary>
public class SubscriptionsFilter : FilterBase<SubscriptionsSortFilterFields>
{
    // This controls the method chaining options for this type
    public SubscriptionsFilter ByCreatedTimestamp(DateTime minimumTimestampUtc)
    {
        // Keeps subscriptions created at or after the given instant, expected in UTC.
        AddFilterField(new FilterField<SubscriptionsSortFilterFields>(SubscriptionsSortFilterFields.CreatedAt,
            FilterOperator.GreaterThanOrEqualTo, minimumTimestampUtc));
        return this;
    }

    /// <summary>
    /// On an unsupported version no operator is added, so the set stays empty.
    /// </summary>
    internal override void FilterAllowedOperators(HashSet<FilterOperator> supported, SeldavexServerVersion version)
    {
        if (IsSupported(version))
        {
            // Equal is the only standard operator supported (currently).
            supported.Add(FilterOperator.Equal);

            // Full comparator set for all the timestamps
            supported.Add(FilterOperator.GreaterThan);
            supported.Add(FilterOperator.GreaterThanOrEqualTo);
            supported.Add(FilterOperator.LessThan);
            supported.Add(FilterOperator.LessThanOrEqualTo);
        }
    }
}
