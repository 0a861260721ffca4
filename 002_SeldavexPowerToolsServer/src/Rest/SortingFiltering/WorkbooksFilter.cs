/*
 * Builds a chainable list of workbook filter conditions: an equality test on name and inclusive
 * lower bounds on creation and update time. Each condition goes to FilterBase through
 * AddFilterField. FilterAllowedOperators lists the comparison operators accepted for a server
 * version.
 */
using System;
using System.Collections.Generic;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Rest.SortingFiltering;

public class WorkbooksFilter : FilterBase<WorkbookSortFilterFields>
{
    // This controls the method chaining options for this type
    public WorkbooksFilter ByName(string name)
    {
        AddFilterField(new FilterField<WorkbookSortFilterFields>(WorkbookSortFilterFields.Name,
                                                                 FilterOperator.Equal, name));
        return this;
    }

    public WorkbooksFilter ByCreatedTimestamp(DateTime minimumTimestampUtc)
    {
        // GreaterThanOrEqualTo keeps workbooks created at exactly minimumTimestampUtc. Chaining
        // ByUpdatedTimestamp adds a separate condition on UpdatedAt.
        AddFilterField(new FilterField<WorkbookSortFilterFields>(WorkbookSortFilterFields.CreatedAt,
                                                                 FilterOperator.GreaterThanOrEqualTo, minimumTimestampUtc));
        return this;
    }

    public WorkbooksFilter ByUpdatedTimestamp(DateTime minimumTimestampUtc)
    {
        AddFilterField(new FilterField<WorkbookSortFilterFields>(WorkbookSortFilterFields.UpdatedAt,
                                                                 FilterOperator.GreaterThanOrEqualTo, minimumTimestampUtc));
        return this;
    }

    /// <summary>
    /// A version rejected by the inherited IsSupported leaves the set as it arrived. An accepted
    /// one gets Equal, GreaterThan, GreaterThanOrEqualTo, LessThan and LessThanOrEqualTo.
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
