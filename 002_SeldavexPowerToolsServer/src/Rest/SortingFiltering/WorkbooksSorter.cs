/*
 * Sorts workbooks by creation or update time through SorterBase, which applies its default _2018_2
 * threshold here.
 */
using System.ComponentModel;

namespace Seldavex.PowerTools.Server.Rest.SortingFiltering;

/// <summary>
/// Used to control server-side sorting and paging for workbooks.
/// </summary>
public class WorkbooksSorter : SorterBase<WorkbookSortFilterFields>
{
    public static WorkbooksSorter Default()
    {
        var sorter = new WorkbooksSorter();
        return sorter.ByCreatedAt();
    }

    public WorkbooksSorter ByCreatedAt(ListSortDirection direction = ListSortDirection.Ascending)
    {
        AddSortField(new SortField<WorkbookSortFilterFields>(WorkbookSortFilterFields.CreatedAt, direction));
        return this;
    }

    /// <summary>
    /// Each call appends UpdatedAt after any fields already added and removes an earlier UpdatedAt
    /// entry, so the latest direction given wins.
    /// </summary>
    public WorkbooksSorter ByUpdatedAt(ListSortDirection direction = ListSortDirection.Ascending)
    {
        AddSortField(new SortField<WorkbookSortFilterFields>(WorkbookSortFilterFields.UpdatedAt, direction));
        return this;
    }
}
