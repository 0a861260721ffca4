namespace Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.VizQL
{
    /// <summary>
    /// Tells the server's own administrative views apart from user content.
    /// </summary>
    public interface ITableauAdminViewInfoLookup
    {
        /// <summary>True when the workbook name or content URL is one of the server's administrative view workbooks.</summary>
        bool IsAdminViewWorkbook(string workbookNameOrContentUrl);
    }
}
