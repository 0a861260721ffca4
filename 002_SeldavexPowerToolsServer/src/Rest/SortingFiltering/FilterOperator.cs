using System.ComponentModel;

namespace Seldavex.PowerTools.Server.Rest.SortingFiltering;

/// <summary>
/// Each Description is the operator text sent in the filter request.
/// </summary>
public enum FilterOperator
{
    [Description("eq")] Equal,
    [Description("gt")] GreaterThan,
    [Description("gte")] GreaterThanOrEqualTo,

    /// <summary>
    /// The value must be a comma-delimited array of Guids wrapped in '[' and ']' brackets.
    /// </summary>
    [Description("in")] In,
    [Description("lt")] LessThan,
    [Description("lte")] LessThanOrEqualTo
}
