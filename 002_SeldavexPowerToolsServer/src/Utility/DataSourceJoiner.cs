/*
 * Pairs each data source from the REST API with its counterpart from the WG API by matching the
 * REST content URL, producing joined data source records. FetchByGuids makes two calls per id:
 * REST first, then WG by the content URL that REST returned. FetchAllAsync lists everything from
 * both sides once and matches the two lists in memory. DataSourceFactory hands out a new joiner
 * for a given pair of connections.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Rest.Interfaces;
using Seldavex.PowerTools.Server.WgServer.Interfaces;
using IRestIfDataSource = Seldavex.PowerTools.Server.Rest.Interfaces.IDataSource;
using IWgIfDataSource = Seldavex.PowerTools.Server.WgServer.Interfaces.IDataSource;

namespace Seldavex.PowerTools.Server.Utility
{
    public class DataSourceJoiner : Joiner<IJoinedDataSource, IWgIfDataSource, IRestIfDataSource>, IDataSourceJoiner
    {
        public DataSourceJoiner(IWgServerApiSiteConnection wgConnection, IRestApiSiteConnection restConnection) : base(
            wgConnection, restConnection)
        {
        }

        /// <summary>
        /// Handles the ids in order and stops at the first failed call, returning that failure with
        /// no partial list; a null ids sequence yields an empty successful list.
        /// </summary>
        public override async Task<IResult<IList<IJoinedDataSource>>> FetchByGuids(IEnumerable<Guid> ids, CancellationToken cancel)
        {
            ids = ids ?? Enumerable.Empty<Guid>();
            var joined = new List<IJoinedDataSource>();

            foreach (var id in ids)
            {
                var restResult = await RestConnection.DataSources.GetAsync(id, cancel).ConfigureAwait(false);
                if (!restResult.Success) return new Result<IList<IJoinedDataSource>>(restResult);

                var wgResult = await WgConnection.DataSources.GetAsync(restResult.Data.ContentUrl, cancel).ConfigureAwait(false);
                if (!wgResult.Success) return new Result<IList<IJoinedDataSource>>(wgResult);

                joined.Add(new JoinedDataSource(wgResult.Data, restResult.Data));
            }

            return new Result<IList<IJoinedDataSource>>(Result.EmptySuccess, joined);
        }

        public override async Task<IResult<IList<IJoinedDataSource>>> FetchAllAsync(CancellationToken cancel)
        {
            var joined = new List<IJoinedDataSource>();

            // Both full listings must succeed before any matching starts; the REST call passes two
            // null arguments and the default page size.
            var restResult = await this.RestConnection.DataSources.ListAllPagesAsync(cancel, null, null, TableauServerConnectionOptions.DefaultPageSize).ConfigureAwait(false);
            if (!restResult.Success) return new Result<IList<IJoinedDataSource>>(restResult);

            var wgResult = await this.WgConnection.DataSources.ListAllPagesAsync(cancel).ConfigureAwait(false);
            if (!wgResult.Success) return new Result<IList<IJoinedDataSource>>(wgResult);

            foreach (var restDs in restResult.Data)
            {
                // When several WG entries share the URL, the one with the largest Id wins, so Ids
                // 4 and 9 give 9. With no match the WG side is null, but the REST item is still
                // joined.
                var wgGuessById =
                    wgResult.Data
                        .Where(x => x.RepositoryUrl == restDs.ContentUrl)
                        .OrderByDescending(x => x.Id)
                        .FirstOrDefault();

                joined.Add(new JoinedDataSource(wgGuessById, restDs));
            }

            return new Result<IList<IJoinedDataSource>>(Result.EmptySuccess, joined);
        }
    }

    public class DataSourceFactory : IDataSourceJoinerFactory
    {
        /// <summary>
        /// Builds a new joiner for every call, over the two connections as given.
        /// </summary>
        public IDataSourceJoiner DataSourceJoiner(IWgServerApiSiteConnection wgApi, IRestApiSiteConnection restApi)
        {
            return new DataSourceJoiner(wgApi, restApi);
        }
    }
}
