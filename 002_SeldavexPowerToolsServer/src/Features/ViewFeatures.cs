/*
 * Holds the single view feature: querying views for a site.
 */
namespace Seldavex.PowerTools.Server.Features
{
    public enum ViewFeatures
    {
        QueryViewsForSite,
    }
}
