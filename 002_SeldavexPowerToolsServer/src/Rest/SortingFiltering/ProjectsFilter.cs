/*
 * Builds a chainable list of project filter conditions: an equality test on name and inclusive
 * lower bounds on creation and update time. Each condition is passed to FilterBase through
 * AddFilterField. FilterAllowedOperators says which comparison operators a given server version
 * accepts.
 */
using System;
using System.Collections.Generic;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Rest.SortingFiltering;

public class ProjectsFilter : FilterBase<ProjectsSortFilterFields>
{
    // This controls the method chaining options for this type
    public ProjectsFilter ByName(string name)
    {
        AddFilterField(new FilterField<ProjectsSortFilterFields>(ProjectsSortFilterFields.Name,
            FilterOperator.Equal, name));
        return this;
    }

    public ProjectsFilter ByCreatedTimestamp(DateTime minimumTimestampUtc)
    {
        // GreaterThanOrEqualTo makes the bound inclusive, so a project created at exactly
        // minimumTimestampUtc still matches.
        AddFilterField(new FilterField<ProjectsSortFilterFields>(ProjectsSortFilterFields.CreatedAt,
            FilterOperator.GreaterThanOrEqualTo, minimumTimestampUtc));
        return this;
    }

    public ProjectsFilter ByUpdatedTimestamp(DateTime minimumTimestampUtc)
    {
        AddFilterField(new FilterField<ProjectsSortFilterFields>(ProjectsSortFilterFields.UpdatedAt,
            FilterOperator.GreaterThanOrEqualTo, minimumTimestampUtc));
        return this;
    }

    /// <summary>
    /// If the inherited IsSupported rejects the version, the set is returned untouched. Otherwise
    /// Equal and all four ordering comparisons are added.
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
