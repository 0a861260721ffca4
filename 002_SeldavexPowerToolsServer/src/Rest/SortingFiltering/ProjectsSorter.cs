/*
 * Sorts projects by creation or update time through SorterBase, and allows sort fields only from
 * _2019_3 on.
 */
using System.ComponentModel;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Rest.SortingFiltering;

/// <summary>
/// Used for sorting and paging
/// </summary>
public class ProjectsSorter : SorterBase<ProjectsSortFilterFields>
{
    protected override bool IsSupported(SeldavexServerVersion version)
    {
        return version.ProductVersion >= SeldavexServerVersion._2019_3.ProductVersion;
    }

    public static ProjectsSorter Default()
    {
        var sorter = new ProjectsSorter();
        return sorter.ByCreatedAt();
    }

    public ProjectsSorter ByCreatedAt(ListSortDirection direction = ListSortDirection.Ascending)
    {
        AddSortField(new SortField<ProjectsSortFilterFields>(ProjectsSortFilterFields.CreatedAt, direction));
        return this;
    }

    /// <summary>
    /// Fields are written in call order, so ByCreatedAt().ByUpdatedAt() sorts by creation time
    /// first. Calling ByCreatedAt again afterwards moves it behind UpdatedAt.
    /// </summary>
    public ProjectsSorter ByUpdatedAt(ListSortDirection direction = ListSortDirection.Ascending)
    {
        AddSortField(new SortField<ProjectsSortFilterFields>(ProjectsSortFilterFields.UpdatedAt, direction));
        return this;
    }
}
