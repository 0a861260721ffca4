namespace Seldavex.PowerTools.Server.Features
{
    /// <summary>
    /// Provides enums for features that are addressable (and tracked) at the Site level
    /// </summary>
    public enum SiteFeatures
    {
        /// <summary>
        /// CreateSite is 0, the value of an unset SiteFeatures.
        /// </summary>
        CreateSite,
        QuerySite,
        QuerySites,
        UpdateSite,
        DeleteSite
    }
}
