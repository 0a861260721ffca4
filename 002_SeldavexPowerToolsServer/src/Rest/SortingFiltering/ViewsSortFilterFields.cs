/*
 * Lists the view fields available for sorting and filtering. Each Description attribute holds the
 * camel-case string, such as "hitsTotal" for HitsTotal.
 */
using System.ComponentModel;

namespace Seldavex.PowerTools.Server.Rest.SortingFiltering;

public enum ViewsSortFilterFields
{
    [Description("name")] Name,
    [Description("createdAt")] CreatedAt,
    [Description("hitsTotal")] HitsTotal,
    [Description("ownerName")] OwnerName,
    [Description("tags")] Tags,
    [Description("updatedAt")] UpdatedAt
}
