/*
 * Caches every Wg view on the site, filled on first use by listing all pages of views through the
 * connection. Locking, lazy filling and clearing come from ThreadSafeResultCache.
 */
using System;

namespace Seldavex.PowerTools.Server.Utility
{
	using System;
	using System.Threading;
	using System.Threading.Tasks;
	using Seldavex.PowerTools.Server.Interfaces;
	using WgIView = Seldavex.PowerTools.Server.WgServer.Interfaces.IView;

	public class WgServerSiteViewCache
		: ThreadSafeResultCache<WgIView>
	{
		private readonly WgServer.Interfaces.IWgServerApiSiteConnection _wgConnection;

		public WgServerSiteViewCache(WgServer.Interfaces.IWgServerApiSiteConnection wgConnection)
		{
			_wgConnection = wgConnection ?? throw new ArgumentNullException(nameof(wgConnection));
		}

		protected override Task<IResult<WgIView[]>> FetchCacheDataAsync(CancellationToken cancel)
		{
			// Each refill lists every page again; the base class stores the result only when it
			// succeeds.
			return _wgConnection.Views.ListAllPagesAsync(cancel);
		}
    }
}
