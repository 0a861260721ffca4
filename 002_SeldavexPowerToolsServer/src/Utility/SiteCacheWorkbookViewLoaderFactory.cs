/*
 * Builds site-cache workbook view loaders, either from view caches the caller already holds or
 * from two site connections.
 */
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Rest.Interfaces;
using Seldavex.PowerTools.Server.WgServer.Interfaces;
using IRestIfView = Seldavex.PowerTools.Server.Rest.Interfaces.IView;
using IWgIfView = Seldavex.PowerTools.Server.WgServer.Interfaces.IView;

namespace Seldavex.PowerTools.Server.Utility
{
    public class SiteCacheWorkbookViewLoaderFactory : ISiteCacheWorkbookViewLoaderFactory
    {
        public ISiteCacheWorkbookViewLoader SiteCacheWorkbookViewLoader(IResultCache<IRestIfView> restSiteViewCache,
            IResultCache<IWgIfView> wgServerSiteViewCache)
        {
            return new SiteCacheWorkbookViewLoader(restSiteViewCache, wgServerSiteViewCache);
        }

        /// <summary>
        /// Wraps each connection in a newly created REST or WG view cache, so every loader made by
        /// this overload gets its own pair of caches.
        /// </summary>
        public ISiteCacheWorkbookViewLoader SiteCacheWorkbookViewLoader(IWgServerApiSiteConnection wgApi,
            IRestApiSiteConnection restApi)
        {
            return new SiteCacheWorkbookViewLoader(new RestSiteViewCache(restApi), new WgServerSiteViewCache(wgApi));
        }
    }
}
