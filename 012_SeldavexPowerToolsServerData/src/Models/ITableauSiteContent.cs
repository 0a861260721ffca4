namespace Seldavex.PowerTools.Server.Data.Models
{
    public interface ITableauSiteContent
    {
        /// <summary>
        /// Backing Tableau Site Content Identifier
        /// </summary>
        long SiteId { get; }

        /// <summary>
        /// Tableau Site
        /// </summary>
        ITableauSite Site { get; }

        /// <summary>
        /// Returns the backing site on this object, if it exists, or null if it can't be identified.
        /// </summary>
        public ITableauSite GetSiteOrNull()
        {
            try
            {
                return Site;
            }
            catch (UninitializedPropertyException)
            {
                return null;
            }
        }
    }
}
