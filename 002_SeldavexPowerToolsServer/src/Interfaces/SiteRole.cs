/*
 * Enums for user site roles, view kinds and workbook file kinds.
 */
namespace Seldavex.PowerTools.Server.Interfaces
{
    /// <summary>
    /// Members take implicit values 0 to 16 in declaration order. None is therefore the default
    /// value, and inserting or reordering members changes any stored numbers.
    /// </summary>
    public enum SiteRole
    {
        None,
        Interactor,
        Publisher,
        ServerAdministrator,
        SiteAdministrator,
        Unlicensed,
        UnlicensedWithPublish,
        Viewer,
        ViewerWithPublish,
        Guest,
        Creator,
        Explorer,
        ExplorerCanPublish,
        ReadOnly,
        SiteAdministratorExplorer,
        SiteAdministratorCreator,
        SupportUser
    }

    public enum ViewType
    {
        View = 0,
        Dashboard = 1,
        Story = 2
    }

    public enum WorkbookType
    {
        Twb,
        Twbx
    }
}
