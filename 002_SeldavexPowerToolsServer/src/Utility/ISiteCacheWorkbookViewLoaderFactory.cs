/*
 * Declares a factory with two ways to build an ISiteCacheWorkbookViewLoader. One takes ready-made
 * REST and Wg server view caches. The other takes Wg server API and REST API site connections.
 */
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Rest.Interfaces;
using Seldavex.PowerTools.Server.WgServer.Interfaces;

namespace Seldavex.PowerTools.Server.Utility
{
    public interface ISiteCacheWorkbookViewLoaderFactory
    {
        ISiteCacheWorkbookViewLoader SiteCacheWorkbookViewLoader(
            IResultCache<Rest.Interfaces.IView> restSiteViewCache,
            IResultCache<WgServer.Interfaces.IView> wgServerSiteViewCache);

        ISiteCacheWorkbookViewLoader SiteCacheWorkbookViewLoader(
            IWgServerApiSiteConnection wgApi,
            IRestApiSiteConnection restApi);
    }
}
