/*
 * Sorts views by creation time through SorterBase and trims the allowed fields by version: none
 * below _2019_1, and three fewer below _2019_3.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Rest.SortingFiltering;

/// <summary>
/// Used for sorting and paging
/// </summary>
public class ViewsSorter : SorterBase<ViewsSortFilterFields>
{
    protected override bool IsSupported(SeldavexServerVersion version)
    {
        return version.ProductVersion >= SeldavexServerVersion._2019_1.ProductVersion;
    }

    internal override void FilterAllowedFeatures(HashSet<ViewsSortFilterFields> supported, SeldavexServerVersion version)
    {
        // Add/remove fields here based on the version.
        if (version.ProductVersion < SeldavexServerVersion._2019_3.ProductVersion)
        {
            // On a server from _2019_1 up to, but not including, _2019_3, HitsTotal, OwnerName and
            // UpdatedAt drop out. Only the remaining fields, such as CreatedAt, reach the sort
            // expression.
            supported.Remove(ViewsSortFilterFields.HitsTotal);
            supported.Remove(ViewsSortFilterFields.OwnerName);
            supported.Remove(ViewsSortFilterFields.UpdatedAt);
        }
    }

    public static ViewsSorter Default()
    {
        var sorter = new ViewsSorter();
        return sorter.ByCreatedAt();
    }

    /// <summary>
    /// Ascending by default. A later call replaces the earlier CreatedAt entry instead of adding a
    /// second one.
    /// </summary>
    public ViewsSorter ByCreatedAt(ListSortDirection direction = ListSortDirection.Ascending)
    {
        AddSortField(new SortField<ViewsSortFilterFields>(ViewsSortFilterFields.CreatedAt, direction));
        return this;
    }

}
