using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using NewRelic.Api.Agent;
using Npgsql;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;
using Seldavex.PowerTools.Server.Data.Queries;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    /// <summary>
    /// Distinct data query texts: stored through get_or_insert_tableaudataquery, listed with their
    /// summaries, and purged through delete_tableaudataqueries once no execution refers to them.
    /// </summary>
    public class TableauDataQueryRepository : ManualQueryDbContextRepository<TableauDataQuery, long>, ITableauDataQueryRepository
    {
        private readonly IQueryFactory _queryFactory;

        public TableauDataQueryRepository(IDbContextRepositoryArgs args, IQueryHelper queryHelper, IQueryFactory queryFactory)
            : base(args, queryHelper)
        {
            _queryFactory = queryFactory;
        }

        public Task<TableauDataQuery[]> GetOrInsertAsync(IEnumerable<TableauDataQueryUpsert> queries, CancellationToken cancel)
        {
            return _queryFactory.TableauDataQueryGetOrInsert(queries).RunAsync(cancel);
        }

        [Trace]
        public async Task BulkDeleteByEnvironmentIdAsync(int environmentId, CancellationToken cancel)
        {
            using var cmd = CreateBulkCommand();
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = QueryHelper.BatchDelete("TableauDataQuery", 1000,
                $"WHERE {QueryHelper.QuoteColumn("EnvironmentId")} = @envId");
            cmd.AddParameter("envId", environmentId);

            await ExecuteResultCountCommandUntilZeroResultsAsync(cmd, cancel);
        }

        /// <summary>
        /// Calls the procedure batch by batch over the ids present now; a batch that hit a conflict
        /// returns the id it started from and is run again.
        /// </summary>
        [Trace]
        public async Task<int> BulkDeleteForRequestsOlderThanAsync(DateTime olderThan, IProgress<ResultCountCommandProgress> progress,
            int commandTimeoutSeconds, CancellationToken cancel)
        {
            var endId = await BuildQuery().MaxAsync(q => (long?)q.Id, cancel) ?? 0;
            long lastProcessedId = 0;
            var totalDeleted = 0;

            while (lastProcessedId < endId)
            {
                using var cmd = CreateBulkCommand();
                cmd.CommandTimeout = commandTimeoutSeconds;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = "CALL delete_tableaudataqueries(@olderThan, @startId, @endId, @lastProcessedId, @totalDeleted)";
                cmd.AddParameter("olderThan", olderThan);
                cmd.AddParameter("startId", lastProcessedId);
                cmd.AddParameter("endId", endId);
                var lastProcessedParam = new NpgsqlParameter("lastProcessedId", DbType.Int64) { Direction = ParameterDirection.InputOutput, Value = lastProcessedId };
                var deletedParam = new NpgsqlParameter("totalDeleted", DbType.Int32) { Direction = ParameterDirection.InputOutput, Value = 0 };
                cmd.Parameters.Add(lastProcessedParam);
                cmd.Parameters.Add(deletedParam);

                await Session.ExecuteNonQueryAsync(cmd, cancel);

                var deleted = (int?)deletedParam.NpgsqlValue ?? 0;
                lastProcessedId = (long?)lastProcessedParam.NpgsqlValue ?? endId;
                totalDeleted += deleted;
                progress?.Report(new ResultCountCommandProgress(totalDeleted, deleted));
            }

            return totalDeleted;
        }

        /// <summary>
        /// Queries of the environment with an execution started in the window (narrowed by the
        /// site, container, workbook or view of the execution's request), whose average duration in
        /// milliseconds lies in the range; one extra row tells whether a next page exists.
        /// </summary>
        public ISortableUnboundedPagedResults<ITableauDataQueryListItem, DataQueryGetByTimeRangeResult.SortableFields> GetByTimeRange(
            int environmentId, DateRange timeWindow, TimeSpanRange avgDurationRange, long? tableauSiteId, long? tableauContainerId,
            long? tableauWorkbookId, long? tableauViewId, IDisplayableConnectionType connectionType, int pageNumber, int pageSize,
            SortByFieldRequest sortRequest, bool excludeNullValues = false)
        {
            var sortFields = new DataQueryGetByTimeRangeResult.SortableFields();
            sortFields.ApplySortRequest(sortRequest);

            var executions = Context.Set<TableauDataQueryExecution>()
                .Where(e => e.StartTimestampUtc >= timeWindow.StartDate && e.StartTimestampUtc <= timeWindow.EndDate);
            if (tableauSiteId.HasValue)
                executions = executions.Where(e => e.GatewayRequest.TableauSiteId == tableauSiteId);
            if (tableauViewId.HasValue)
                executions = executions.Where(e => e.GatewayRequest.TableauViewId == tableauViewId);
            if (tableauWorkbookId.HasValue)
                executions = executions.Where(e => e.GatewayRequest.TableauView.WorkbookId == tableauWorkbookId);
            if (tableauContainerId.HasValue)
                executions = executions.Where(e => e.GatewayRequest.TableauView.Workbook.ContainerId == tableauContainerId);

            var queries = BuildQuery().AsNoTracking()
                .Where(q => q.EnvironmentId == environmentId && executions.Any(e => e.QueryId == q.Id));
            if (connectionType != null)
                queries = queries.Where(q => q.ConnectionTypeName == connectionType.Token);
            if (excludeNullValues)
                queries = queries.Where(q => q.Summary != null);
            var minDuration = avgDurationRange.GetInclusiveLowerBoundOrNull();
            if (minDuration.HasValue)
            {
                var min = (decimal)minDuration.Value.TotalMilliseconds;
                queries = queries.Where(q => q.Summary.DurationAverage >= min);
            }
            var maxDuration = avgDurationRange.GetInclusiveUpperBoundOrNull();
            if (maxDuration.HasValue)
            {
                var max = (decimal)maxDuration.Value.TotalMilliseconds;
                queries = queries.Where(q => q.Summary.DurationAverage <= max);
            }

            var rows = sortFields.Sort(queries.Select(q => new DataQueryGetByTimeRangeResult
                {
                    Id = q.Id, ConnectionTypeName = q.ConnectionTypeName, QueryText = q.QueryText, Summary = q.Summary,
                }))
                .Skip((pageNumber - 1) * pageSize)
                .Take(pageSize + 1)
                .ToList();

            var items = rows.Take(pageSize)
                .Select(r => (ITableauDataQueryListItem)new TableauDataQueryListItem(r.Id, r.Summary?.StartTimestampUtcMax,
                    ConnectionTypeHelper.ParseToken(r.ConnectionTypeName), r.QueryText, r.Summary?.DurationAverage, r.Summary?.ResultCountAverage))
                .ToList();

            return new SortableUnboundedPagedResults<ITableauDataQueryListItem, DataQueryGetByTimeRangeResult.SortableFields>(
                items, rows.Count <= pageSize, pageNumber, pageSize, sortFields);
        }
    }
}
