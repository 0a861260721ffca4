/*
 * Lists the user fields available for sorting and filtering, each paired with its camel-case
 * string form.
 */
using System.ComponentModel;

namespace Seldavex.PowerTools.Server.Rest.SortingFiltering;

public enum UserSortFilterFields
{
    [Description("lastLogin")] LastLogin,
    [Description("name")] Name,
    [Description("siteRole")] SiteRole
}
