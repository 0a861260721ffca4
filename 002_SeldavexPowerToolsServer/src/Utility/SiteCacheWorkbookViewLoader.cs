/*
 * Lets workbook view loading read from two site-wide view caches, one per API, instead of querying
 * views per workbook. The constructor wraps each cache in a nested loader and passes both loaders
 * to the base class. Each nested loader takes every cached view, keeps the ones that belong to the
 * given workbook, and clones the matches before handing them to the base assignment.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Interfaces;
using RestApi = Seldavex.PowerTools.Server.Rest;
using WgApi = Seldavex.PowerTools.Server.WgServer;

namespace Seldavex.PowerTools.Server.Utility
{
	public class SiteCacheWorkbookViewLoader
		: BaseWorkbookViewLoader,
		ISiteCacheWorkbookViewLoader
	{
		public SiteCacheWorkbookViewLoader(
			IResultCache<RestApi.Interfaces.IView> restViewCache,
			IResultCache<WgApi.Interfaces.IView> wgViewCache)
			: base(
				new SiteCacheRestLoader(restViewCache),
				new SiteCacheWgLoader(wgViewCache)) { }

		internal class SiteCacheWgLoader : BaseWgLoader
		{
			private readonly IResultCache<WgApi.Interfaces.IView> _cache;

			public SiteCacheWgLoader(IResultCache<WgApi.Interfaces.IView> viewCache)
			{
				_cache = viewCache;
			}

			protected override async Task<IResult<WgApi.Interfaces.IView[]>> GetViewsForWorkbookAsync(WgApi.Serialization.Workbooks.Workbook workbook, CancellationToken cancel)
			{
				// Reads the whole cached view list on each call and keeps the views whose
				// WorkbookUrl equals the workbook's RepositoryUrl, so the cost grows with the size
				// of the site, not the workbook.
				return (await _cache.SelectFromCacheAsync(x => x, cancel))
					.Transform(data => data.Where(x => x.WorkbookUrl == workbook.RepositoryUrl).ToArray());
			}

			protected override void AssignViewsToWorkbookAsync(
				WgApi.Serialization.Workbooks.Workbook workbook,
				WgApi.Serialization.Views.View[] views)
			{
				var cloner = new WgApi.WgViewCloner();
				// Cloning gives the workbook its own view objects, so the instances held in the
				// shared cache are not the ones attached to the workbook.
				var newViews = cloner.Clone(views).ToArray();
				base.AssignViewsToWorkbookAsync(workbook, newViews);
			}
		}

		internal class SiteCacheRestLoader : BaseRestLoader
		{
			private readonly IResultCache<RestApi.Interfaces.IView> _cache;

			public SiteCacheRestLoader(IResultCache<RestApi.Interfaces.IView> viewCache)
			{
				_cache = viewCache;
			}

			protected override async Task<IResult<RestApi.Interfaces.IView[]>> GetViewsForWorkbookAsync(RestApi.Serialization.Workbooks.WorkbookType workbook, CancellationToken cancel)
			{
				return (await _cache.SelectFromCacheAsync(x => x, cancel))
					.Transform(data => data.Where(x => x.WorkbookId == workbook.Id).ToArray());
			}

			protected override void AssignViewsToWorkbookAsync(
				RestApi.Serialization.Workbooks.WorkbookType workbook,
				RestApi.Serialization.Workbooks.ViewsType.ViewType[] views)
			{
				var cloner = new RestApi.RestViewCloner();
				var newViews = cloner.Clone(views).ToArray();
				base.AssignViewsToWorkbookAsync(workbook, newViews);
			}
		}
	}
}
