namespace Seldavex.PowerTools.Server.Data.Models
{
    /// <summary>
    /// Graph content that is a site (whose default content URL reads as the default site name).
    /// </summary>
    public interface ITableauSiteGraphContentUrl : ITableauGraphContentUrl
    { }
}
