/*
 * Sorts subscriptions by creation time. It keeps SorterBase's default version check, so fields are
 * allowed from _2018_2 on.
 */
using System.ComponentModel;

namespace Seldavex.PowerTools.Server.Rest.SortingFiltering;

/// <summary>
/// Used to control server-side sorting and paging for subscriptions.
/// </summary>
public class SubscriptionsSorter : SorterBase<SubscriptionsSortFilterFields>
{
    public static SubscriptionsSorter Default()
    {
        var sorter = new SubscriptionsSorter();
        return sorter.ByCreatedAt();
    }

    /// <summary>
    /// Ascending unless told otherwise. Default() is simply this method with that ascending
    /// default.
    /// </summary>
    public SubscriptionsSorter ByCreatedAt(ListSortDirection direction = ListSortDirection.Ascending)
    {
        AddSortField(new SortField<SubscriptionsSortFilterFields>(SubscriptionsSortFilterFields.CreatedAt, direction));
        return this;
    }
}
