/*
 * Lists the workbook fields available for sorting and filtering, each tagged with its camel-case
 * string form.
 */
using System.ComponentModel;

namespace Seldavex.PowerTools.Server.Rest.SortingFiltering;

public enum WorkbookSortFilterFields
{
    [Description("createdAt")] CreatedAt,
    [Description("name")] Name,
    [Description("ownerName")] OwnerName,
    [Description("tags")] Tags,
    [Description("updatedAt")] UpdatedAt
}
