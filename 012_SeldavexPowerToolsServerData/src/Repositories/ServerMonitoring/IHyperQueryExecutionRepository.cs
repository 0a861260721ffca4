/*
 * Repository for HyperQueryExecution rows keyed by Guid, with a delete by age, a delete per
 * server, bulk insert and a sortable paged list. The sort field type
 * HyperQueryExecutionSortableFields is reached through the using static of
 * HyperQueryExecutionRepository.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Threading;
using System.Threading.Tasks;
using Dapper.FluentMap;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Common.Models;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Data.Queries;
using Seldavex.PowerTools.Server.Data.Queries.Postgres;
using Seldavex.PowerTools.Server.Data.Queries.Results;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;
using static Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring.HyperQueryExecutionRepository;
using Microsoft.Extensions.Logging;
using Microsoft.EntityFrameworkCore;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    public interface IHyperQueryExecutionRepository: IIdentifiableRepository<HyperQueryExecution, Guid>
    {
        Task<int> BulkDeleteOlderThanAsync(DateTime olderThan, IProgress<ResultCountCommandProgress> progress, int commandTimeoutSeconds, CancellationToken cancel);

        Task BulkDeleteByServerIdAsync(int serverId, CancellationToken cancellationToken);
        Task<IImmutableList<HyperQueryExecution>> InsertAsync(IEnumerable<HyperQueryExecution> queries, CancellationToken cancel);
        /// <summary>
        /// The environment id comes after the paging and sort arguments, and the window is a
        /// DateRange rather than the ChartDateRange used by the chart calls.
        /// </summary>
        Task<ISortableUnboundedPagedResults<HyperQueryExecution, HyperQueryExecutionSortableFields>> ListAsync(DateRange timeWindow, int page, int pageSize, SortByFieldRequest sortRequest, int environmentId, CancellationToken cancel);
    } 
}
