/*
 * Lists the data source fields available for sorting and filtering. Each Description attribute
 * holds the field's camel-case string form.
 */
using System.ComponentModel;

namespace Seldavex.PowerTools.Server.Rest.SortingFiltering;

public enum DataSourceSortFilterFields
{
    [Description("name")] Name,
    [Description("type")] Type,
    [Description("createdAt")] CreatedAt,
    [Description("ownerName")] OwnerName,
    [Description("updatedAt")] UpdatedAt,
    [Description("tags")] Tags,
}
