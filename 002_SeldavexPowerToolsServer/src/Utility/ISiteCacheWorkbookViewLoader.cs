namespace Seldavex.PowerTools.Server.Utility
{
    /// <summary>
    /// Loads workbook views from per-site view caches.
    /// </summary>
    public interface ISiteCacheWorkbookViewLoader : IJoinedWorkbookViewLoader
    {
    }
}
