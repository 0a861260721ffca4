namespace Seldavex.PowerTools.Server.Utility
{
    /// <summary>
    /// Fetches workbooks through both interfaces and pairs them.
    /// </summary>
    public interface IWorkbookJoiner : IJoiner<IJoinedWorkbook, WgServer.Interfaces.IWorkbook, Rest.Interfaces.IWorkbook>
    {
    }
}
