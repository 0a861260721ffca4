/*
 * Lists the project fields available for sorting and filtering. Each Description attribute holds
 * the camel-case string for its member, such as "ownerEmail".
 */
using System.ComponentModel;

namespace Seldavex.PowerTools.Server.Rest.SortingFiltering;

public enum ProjectsSortFilterFields
{
    [Description("name")] Name,
    [Description("createdAt")] CreatedAt,
    [Description("ownerDomain")] OwnerDomain,
    [Description("ownerEmail")] OwnerEmail,
    [Description("ownerName")] OwnerName,
    [Description("updatedAt")] UpdatedAt
}
