/*
 * Builds a chainable list of data source filter conditions: an equality test on name and inclusive
 * lower bounds on creation and update time. Each condition is handed to FilterBase through
 * AddFilterField. FilterAllowedOperators reports which comparison operators the server version
 * accepts.
 */
using System;
using System.Collections.Generic;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Rest.SortingFiltering;

public class DataSourcesFilter : FilterBase<DataSourceSortFilterFields>
{
    // This controls the method chaining options for this type
    public DataSourcesFilter ByName(string name)
    {
        AddFilterField(new FilterField<DataSourceSortFilterFields>(DataSourceSortFilterFields.Name,
            FilterOperator.Equal, name));
        return this;
    }

    public DataSourcesFilter ByCreatedTimestamp(DateTime minimumTimestampUtc)
    {
        // GreaterThanOrEqualTo makes the bound inclusive, so a data source created at exactly
        // minimumTimestampUtc still matches.
        AddFilterField(new FilterField<DataSourceSortFilterFields>(DataSourceSortFilterFields.CreatedAt,
            FilterOperator.GreaterThanOrEqualTo, minimumTimestampUtc));
        return this;
    }

    public DataSourcesFilter ByUpdatedTimestamp(DateTime minimumTimestampUtc)
    {
        AddFilterField(new FilterField<DataSourceSortFilterFields>(DataSourceSortFilterFields.UpdatedAt,
            FilterOperator.GreaterThanOrEqualTo, minimumTimestampUtc));
        return this;
    }

    /// <summary>
    /// When the inherited IsSupported rejects the version, the set is left as received and none of
    /// these operators are added. Otherwise all five comparison operators are added.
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
