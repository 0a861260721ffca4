/*
 * Declares data access for gateway requests keyed by long. It covers lookups by Tableau request
 * ids, chart data for view loads and external requests, concurrent user counts, paged listings,
 * stats, and bulk insert, upsert and delete. The chart calls share one parameter pattern of
 * environment, ChartDateRange window, histogram ranges and incident thresholds, and differ only in
 * scope. Two members are synchronous, and all the others take a CancellationToken.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Dapper.FluentMap;
using Microsoft.Extensions.Logging;
using NewRelic.Api.Agent;
using Newtonsoft.Json;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Models;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Data.Queries;
using Seldavex.PowerTools.Server.Data.Queries.Postgres;
using Seldavex.PowerTools.Server.Data.Queries.Results;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    public interface IGatewayRequestRepository: IIdentifiableRepository<GatewayRequest, long>
    {
        /// <summary>
        /// Takes ITableauRequestId values scoped to one environment, plus a params array of query
        /// functions written with fully qualified System.Func and IQueryable types.
        /// </summary>
        IList<GatewayRequest> GetGroupedByEnvironmentAndRequests(int environmentId, IEnumerable<ITableauRequestId> requests, params System.Func<System.Linq.IQueryable<GatewayRequest>, System.Linq.IQueryable<GatewayRequest>>[] eagerLoading);
        /// <summary>
        /// Takes an array of request id strings for one environment and returns a dictionary keyed
        /// by string.
        /// </summary>
        Dictionary<string, GatewayRequest> GetByEnvironmentAndTableauRequestIds(int environmentId, string[] requestIds);
        /// <summary>
        /// tableauSiteId is nullable, whereas the by-workbook and by-view variants below take a
        /// required id instead.
        /// </summary>
        Task<GatewayRequestChartDataQueryResult> GetViewLoadChartDataByEnvironmentAsync(int environmentId, ChartDateRange timeWindow, IEnumerable<TimeSpanRange> histogramRanges, IEnumerable<TimeSpan> incidentThresholds, long? tableauSiteId, CancellationToken cancel);

        Task<GatewayRequestChartDataQueryResult> GetViewLoadChartDataByTableauWorkbookAsync(int environmentId, long tableauWorkbookId, ChartDateRange timeWindow, IEnumerable<TimeSpanRange> histogramRanges, IEnumerable<TimeSpan> incidentThresholds, CancellationToken cancel);

        Task<GatewayRequestChartDataQueryResult> GetViewLoadChartDataByTableauViewAsync(int environmentId, long tableauViewId, ChartDateRange timeWindow, IEnumerable<TimeSpanRange> histogramRanges, IEnumerable<TimeSpan> incidentThresholds, CancellationToken cancel);

        /// <summary>
        /// Same parameters as the view-load call for a whole environment, including the nullable
        /// site id.
        /// </summary>
        Task<GatewayRequestChartDataQueryResult> GetExternalRequestChartDataAsync(int environmentId, ChartDateRange timeWindow, IEnumerable<TimeSpanRange> histogramRanges, IEnumerable<TimeSpan> incidentThresholds, long? tableauSiteId, CancellationToken cancel);

        /// <summary>
        /// Takes only the environment and window, without histogram ranges or thresholds, and
        /// returns an ITimeSeriesTickCollection.
        /// </summary>
        Task<ITimeSeriesTickCollection> GetConcurrentTableauUserCountsAsync(int environmentId, ChartDateRange timeWindow, CancellationToken cancel);

        /// <summary>
        /// Its filters and sortable fields come from nested types of ViewLoadListQuery, in the same
        /// shape as the slow-view listing.
        /// </summary>
        Task<ISortableUnboundedPagedResults<IViewLoadListItem, ViewLoadListQuery.SortableFields>> GetViewLoadsByTimeRangeAsync(ViewLoadListQuery.SearchOptions options, int pageNumber, int pageSize, SortByFieldRequest sortRequest, CancellationToken cancel);

        /// <summary>
        /// viewId is nullable, and sortRequest is optional and comes after cancel.
        /// </summary>
        Task<SessionDetailRequestInfoQueryResult> GetRequestInfoByVizQLSessionAsync(long vizQLSessionEntityId, long? viewId, int page, int pageSize, CancellationToken cancel, SortByFieldRequest sortRequest = default);

        /// <summary>
        /// Scoped by server id rather than by environment.
        /// </summary>
        Task BulkDeleteByServerIdAsync(int serverId, CancellationToken cancellationToken);
        /// <summary>
        /// Returns an IList rather than a single row for one request id string, with a params array
        /// of query functions.
        /// </summary>
        Task<IList<GatewayRequest>> GetByEnvironmentAndRequestIdAsync(int environmentId, string requestId, CancellationToken cancel, params Func<IQueryable<GatewayRequest>, IQueryable<GatewayRequest>>[] eagerLoading);
        Task<IRequestStats> GetStatsByIdAsync(long gatewayRequestId, CancellationToken cancel);

        /// <summary>
        /// Returns a dictionary that maps each view id to a single GatewayRequest.
        /// </summary>
        Task<Dictionary<long, GatewayRequest>> GetSlowestRequestForViewsAsync(IEnumerable<long> viewIds, CancellationToken cancel);
        /// <summary>
        /// A delete by age that reports progress through
        /// IProgress&lt;ResultCountCommandProgress&gt;, takes its timeout in seconds and returns an
        /// int.
        /// </summary>
        Task<int> BulkDeleteOlderThanAsync(DateTime olderThan, IProgress<ResultCountCommandProgress> progress, int commandTimeoutSeconds, CancellationToken cancel);
        /// <summary>
        /// Returns the inserted requests as an IImmutableList.
        /// </summary>
        Task<IImmutableList<GatewayRequest>> InsertAsync(IEnumerable<GatewayRequest> requests, CancellationToken cancel);
        Task<int> GetTableauRequestIdCountAsync(long gatewayRequestId, CancellationToken cancel);
        /// <summary>
        /// Takes an environment id and a VizQL session id, and returns a list of
        /// DuplicatedRequestIdsBySessionQuery.Result.
        /// </summary>
        Task<List<DuplicatedRequestIdsBySessionQuery.Result>> GetDuplicateRequestIdsBySessionIdAsync(int envId, long vizqlSessionId, CancellationToken cancel);

        /// <summary>
        /// Takes GatewayRequestUpsertStub values and returns an array rather than a list.
        /// </summary>
        Task<GatewayRequest[]> UpsertDetachedAsync(IEnumerable<GatewayRequestUpsertStub> upsertRequest, CancellationToken cancel);
    }
}
