/*
 * Chains sort fields for data source listings through SorterBase. It narrows which fields
 * SorterBase may put into the sort expression according to the server's product version.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Rest.SortingFiltering;

/// <summary>
/// Used to control server-side sorting and paging for data sources.
/// </summary>
public class DataSourcesSorter : SorterBase<DataSourceSortFilterFields>
{
    protected override bool IsSupported(SeldavexServerVersion version)
    {
        // Below _2019_1, SorterBase clears the allowed set, so BuildSortExpression skips every
        // field and returns null.
        return version.ProductVersion >= SeldavexServerVersion._2019_1.ProductVersion;
    }

    internal override void FilterAllowedFeatures(HashSet<DataSourceSortFilterFields> supported, SeldavexServerVersion version)
    {
        // Add/remove fields here based on the version.
        if (version.ProductVersion < SeldavexServerVersion._2019_3.ProductVersion)
        {
            // A server from _2019_1 up to, but not including, _2019_3 keeps every field except
            // OwnerName. Below _2019_1 the set is already empty, so this removal changes nothing.
            supported.Remove(DataSourceSortFilterFields.OwnerName);
        }
    }

    public static DataSourcesSorter Default()
    {
        var sorter = new DataSourcesSorter();
        return sorter.ByCreatedAt();
    }

    public DataSourcesSorter ByCreatedAt(ListSortDirection direction = ListSortDirection.Ascending)
    {
        AddSortField(new SortField<DataSourceSortFilterFields>(DataSourceSortFilterFields.CreatedAt, direction));
        return this;
    }
}
