/*
 * Sorts users by name through SorterBase under the base class's _2018_2 version threshold. Name
 * stays the only sort field however often ByName is called.
 */
using System.ComponentModel;

namespace Seldavex.PowerTools.Server.Rest.SortingFiltering;

/// <summary>
/// Used for sorting and paging
/// </summary>
public class UsersSorter : SorterBase<UserSortFilterFields>
{
    public static UsersSorter Default()
    {
        var sorter = new UsersSorter();
        return sorter.ByName();
    }

    public UsersSorter ByName(ListSortDirection direction = ListSortDirection.Ascending)
    {
        AddSortField(new SortField<UserSortFilterFields>(UserSortFilterFields.Name, direction));
        return this;
    }
}
