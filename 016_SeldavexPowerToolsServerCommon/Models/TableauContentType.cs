namespace Seldavex.PowerTools.Server.Common.Models
{
    /// <summary>
    /// A kind of content on the monitored server.
    /// </summary>
    public enum TableauContentType
    {
        Workbook = 1,
        View = 2,
    }
}
