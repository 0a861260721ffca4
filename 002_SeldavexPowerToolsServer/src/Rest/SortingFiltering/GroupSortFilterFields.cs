/*
 * Lists the group fields available for sorting and filtering. Each Description attribute gives the
 * field's camel-case string, such as "userCount" for UserCount.
 */
using System.ComponentModel;

namespace Seldavex.PowerTools.Server.Rest.SortingFiltering;

public enum GroupSortFilterFields
{
    [Description("name")] Name,
    [Description("domainName")] DomainName,
    [Description("domainNickname")] DomainNickname,
    [Description("isLocal")] IsLocal,
    [Description("userCount")] UserCount,
    [Description("minimumSiteRole")] MinimumSiteRole
}
