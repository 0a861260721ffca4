namespace Seldavex.PowerTools.Server.Data.Repositories
{
    /// <summary>
    /// Item Typed interface for SiteViewLoad
    /// </summary>
    public interface ISiteViewLoadListItem
    {
        /// <summary>
        /// Counts are long because they are aggregates and may exceed the int range on large sites.
        /// </summary>
        long NumberOfProjects { get; }
        long NumberOfSessions { get; }
        long NumberOfWorkbooks { get; }
        /// <summary>
        /// SiteId is the long key of the monitoring database, matching the siteId parameters of the
        /// site, container and data source repositories, not Tableau's int site ID.
        /// </summary>
        long SiteId { get; }
        string SiteName { get; }
    }
}
