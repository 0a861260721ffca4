/*
 * Filters users by exact name through FilterBase. It reports all five comparison operators as
 * allowed when the inherited IsSupported accepts the server version.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Rest.SortingFiltering;

public class UsersFilter : FilterBase<UserSortFilterFields>
{
    // This controls the method chaining options for this type
    public UsersFilter ByName(string username)
    {
        // The username is passed unchanged with the Equal operator. This is the only condition
        // this filter type can add.
        AddFilterField(new FilterField<UserSortFilterFields>(UserSortFilterFields.Name,
            FilterOperator.Equal, username));
        return this;
    }

    internal override void FilterAllowedOperators(HashSet<FilterOperator> supported, SeldavexServerVersion version)
    {
        if (IsSupported(version))
        {
            supported.Add(FilterOperator.Equal);
            supported.Add(FilterOperator.GreaterThan);
            supported.Add(FilterOperator.GreaterThanOrEqualTo);
            supported.Add(FilterOperator.LessThan);
            supported.Add(FilterOperator.LessThanOrEqualTo);
        }
    }
}
