namespace Seldavex.PowerTools.Server.Common.Models
{
    /// <summary>
    /// Kind of content of the monitored server.
    /// </summary>
    public enum TableauContentType
    {
        Workbook = 1,
        View = 2,
    }
}
