/*
 * Sorts site roles into publishing and non-publishing roles, and maps them to an admin level.
 */
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Extensions
{
    public static class SiteRoleExtensions
    {
        public static bool IsPublisher(this SiteRole siteRole)
        {
            // This is a deny-list. Any role other than these seven counts as a publisher,
            // including roles added to the enum later.
            return siteRole != SiteRole.Unlicensed &&
                    siteRole != SiteRole.Viewer &&
                    siteRole != SiteRole.Explorer &&
                    siteRole != SiteRole.ReadOnly &&
                    siteRole != SiteRole.Guest &&
                    siteRole != SiteRole.Interactor &&
                    siteRole != SiteRole.SupportUser;
        }

        public static AdminType ToAdminType(this SiteRole siteRole)
        {
            // Only ServerAdministrator maps to System, and the three site-administrator roles map
            // to Site. Every other role falls to None.
            switch (siteRole)
            {
                case SiteRole.ServerAdministrator:
                    return AdminType.System;
                case SiteRole.SiteAdministrator:
                case SiteRole.SiteAdministratorExplorer:
                case SiteRole.SiteAdministratorCreator:
                    return AdminType.Site;
                default:
                    return AdminType.None;
            }
        }
    }
}
