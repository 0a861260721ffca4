namespace Seldavex.PowerTools.Server.Common.LogMonitoring.VizQL
{
    /// <summary>
    /// An entry that loads (or acts on) a view.
    /// </summary>
    public interface IViewLoadCommandEntry
    {
        string SeldavexRequestId { get; }

        string SiteContentUrl { get; set; }

        string WorkbookContentUrl { get; set; }

        string ViewName { get; }

        /// <summary>
        /// Whether the entry names the view it is about.
        /// </summary>
        bool HasMinimumInformation();
    }
}
