namespace Seldavex.PowerTools.Server.Data.Models
{
    /// <summary>
    /// A data source of the monitored server: content of a site, held in a container.
    /// </summary>
    public interface ITableauDataSource : ITableauSiteContent, ITableauContainerContent
    { }
}
