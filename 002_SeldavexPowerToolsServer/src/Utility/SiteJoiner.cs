/*
 * Pairs each site from the REST API with the Wg site of the same URL name, giving one joined item
 * per site both APIs report. Wg sites are fetched first and then every REST page. A failure from
 * either fetch is returned as the result and the join is skipped. FetchByGuids runs the full join
 * and then narrows it.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Security.Cryptography;
using System.Collections.Generic;
using RestApi = Seldavex.PowerTools.Server.Rest;
using WgApi = Seldavex.PowerTools.Server.WgServer;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Utility
{
	public class SiteJoiner : Joiner<IJoinedSite, WgApi.Interfaces.ISite, RestApi.Interfaces.ISite>, ISiteJoiner
	{
		public SiteJoiner(
			WgApi.Interfaces.IWgServerApiSiteConnection wgConnection,
			RestApi.Interfaces.IRestApiSiteConnection restConnection)
			: base(wgConnection, restConnection)
		{ }

		public override async Task<IResult<IList<IJoinedSite>>> FetchByGuids(IEnumerable<Guid> ids, CancellationToken cancel)
		{
			// A null id list is treated as empty, so the call succeeds with an empty list.
			ids = ids ?? Enumerable.Empty<Guid>();
			var joinResult = await JoinApis(cancel);
			if (!joinResult.Success)
				return joinResult;

			// Ids are matched against the REST side's Id; a Wg-only site can never be selected.
			return new Result<IList<IJoinedSite>>(Result.EmptySuccess, joinResult.Data.Where(x => ids.Contains(x.RestItem.Id)).ToList());
		}

		public override async Task<IResult<IList<IJoinedSite>>> FetchAllAsync(CancellationToken cancel)
		{
			return await JoinApis(cancel);
		}

		private async Task<IResult<IList<IJoinedSite>>> JoinApis(CancellationToken cancel)
		{
			var joined = new List<IJoinedSite>();
			var wgSitesResult = await WgConnection.GetSitesAsync(cancel).ConfigureAwait(false);
			if (!wgSitesResult.Success)
			{
				return new Result<IList<IJoinedSite>>(wgSitesResult);
			}

			var restSitesResult = await RestConnection.ListAllSitePagesAsync(cancel, TableauServerConnectionOptions.DefaultPageSize).ConfigureAwait(false);
			if (!restSitesResult.Success)
			{
				return new Result<IList<IJoinedSite>>(restSitesResult);
			}

			// ToDictionary throws ArgumentException if two REST sites share an Id or two Wg sites
			// share a UrlNamespace.
			var restMap = restSitesResult.Data.ToDictionary(x => x.Id);
			var wgMap = wgSitesResult.Data.ToDictionary(x => x.UrlNamespace);

			foreach (var pair in restMap)
			{
				var restItem = pair.Value;
				// Only sites present in both APIs are joined: a REST site whose ContentUrl "sales"
				// has a Wg UrlNamespace "sales" is kept, and sites on one side only are dropped.
				if (wgMap.ContainsKey(restItem.ContentUrl))
				{
					joined.Add(new JoinedSite(wgMap[restItem.ContentUrl], restItem));
				}
			}

			return new Result<IList<IJoinedSite>>(Result.EmptySuccess, joined);
		}
	}
}
