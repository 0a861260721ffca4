/*
 * Sorts groups by name through SorterBase. Servers older than _2019_3 get no allowed sort fields,
 * so BuildSortExpression returns null for them.
 */
using System.ComponentModel;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Rest.SortingFiltering;

/// <summary>
/// Used to control server-side sorting and paging, and/or filtering for groups.
/// </summary>
public class GroupsSorter : SorterBase<GroupSortFilterFields>
{
    protected override bool IsSupported(SeldavexServerVersion version)
    {
        return version.ProductVersion >= SeldavexServerVersion._2019_3.ProductVersion;
    }

    public static GroupsSorter Default()
    {
        var sorter = new GroupsSorter();
        return sorter.ByName();
    }

    /// <summary>
    /// Calling ByName again replaces the earlier name entry, because AddSortField keeps one entry
    /// per field and moves it to the end.
    /// </summary>
    public GroupsSorter ByName(ListSortDirection direction = ListSortDirection.Ascending)
    {
        AddSortField(new SortField<GroupSortFilterFields>(GroupSortFilterFields.Name, direction));
        return this;
    }

}
