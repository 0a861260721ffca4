namespace Seldavex.PowerTools.Server.WgServer.Interfaces
{
    /// <summary>
    /// The permissions of a workbook, view by view.
    /// </summary>
    public interface IWorkbookPermissions
    {
        IViewPermission[] Views { get; }
    }
}
