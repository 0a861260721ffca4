/*
 * Stores and reads Hyper query execution records. Two delete methods build batched DELETE text
 * through QueryHelper, one by end-time cutoff and one by server via TableauProcess, and hand it to
 * the base class's repeated-execution helpers. InsertAsync passes rows to the injected copy
 * inserter. ListAsync pages an Entity Framework query filtered by start-time window and
 * environment, ordered through a HyperQueryExecutionSortableFields instance that is returned with
 * the page.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;
using Seldavex.PowerTools.Server.Data.Queries.Postgres;
using static Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring.HyperQueryExecutionRepository;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    using NewRelic.Api.Agent;

    public sealed class HyperQueryExecutionRepository : ManualQueryDbContextRepository<HyperQueryExecution, Guid>,
        IHyperQueryExecutionRepository
    {
        /// <summary>
        /// Set only in the constructor and used only by InsertAsync.
        /// </summary>
        private ICopyInserter<HyperQueryExecution> _copyInserter;

        public HyperQueryExecutionRepository(IDbContextRepositoryArgs args, IQueryHelper queryHelper,
            ICopyInserter<HyperQueryExecution> copyInserter) : base(args, queryHelper)
        {
            _copyInserter = copyInserter;
        }
        
        /// <summary>
        /// Removes rows whose EndTimestampUtc is strictly before olderThan, so a row ending exactly
        /// at the cutoff stays; the caller's timeout is set on the command, and the helper's int
        /// result is returned unchanged.
        /// </summary>
        [Trace]
        public async Task<int> BulkDeleteOlderThanAsync(DateTime olderThan, IProgress<ResultCountCommandProgress> progress, int commandTimeoutSeconds, CancellationToken cancel)
        {
            using var cmd = CreateBulkCommand();
            cmd.CommandTimeout = commandTimeoutSeconds;
            cmd.CommandType = CommandType.Text;
            // The table name comes from nameof, so renaming the entity class changes the table the
            // SQL targets.
            cmd.CommandText = QueryHelper.BatchDelete(nameof(HyperQueryExecution), 10000, 
                $"WHERE {QueryHelper.QuoteColumn(nameof(HyperQueryExecution.EndTimestampUtc))} < @limitTimestamp", nameof(HyperQueryExecution.Id));
            cmd.AddParameter("limitTimestamp", olderThan);
            return await ExecuteResultCountCommandUntilZeroResultsAsync(cmd, progress, cancel);
        }

        /// <summary>
        /// Targets rows whose TableauProcessId belongs to a process on the given server; no timeout
        /// is set, so the command keeps its default, and no progress is reported.
        /// </summary>
        [Trace]
        public async Task BulkDeleteByServerIdAsync(int serverId, CancellationToken cancellationToken)
        {
            using var cmd = CreateBulkCommand();
            cmd.CommandType = CommandType.Text;
            // The JOIN refers to t.TableauProcessId, so the alias passed as the last argument and
            // the condition must agree.
            cmd.CommandText = QueryHelper.BatchDelete("HyperQueryExecution",
                    1000,
                    @$"
                JOIN {QueryHelper.QuoteTable("TableauProcess")} tp on {QueryHelper.QuoteColumnWithPrefix("tp", "Id")} = {QueryHelper.QuoteColumnWithPrefix("t", "TableauProcessId")}
                WHERE {QueryHelper.QuoteColumnWithPrefix("tp", "ServerId")} = @serverId",
                    nameof(HyperQueryExecution.Id),
                    "t");

            cmd.AddParameter("serverId", serverId);
            await ExecuteResultCountCommandUntilZeroResultsAsync(cmd, cancellationToken);
        }

        public async Task<IImmutableList<HyperQueryExecution>> InsertAsync(IEnumerable<HyperQueryExecution> queries, CancellationToken cancel)
        {
            return await _copyInserter.ExecuteAsync(queries, cancel, null,
                q => q.QueryHash,
                q => q.VizQLSessionId,
                q => q.GatewayRequestId,
                q => q.TableauBackgroundJobId,
                q => q.StartTimestampUtc);
        }

        /// <summary>
        /// Pages executions whose StartTimestampUtc lies inside the window, both ends inclusive, on
        /// servers in the given environment; an empty sort request becomes StartTime descending.
        /// pageNumber counts from 1: page 3 of size 20 skips 40 rows and takes 21.
        /// </summary>
        public async Task<ISortableUnboundedPagedResults<HyperQueryExecution, HyperQueryExecutionSortableFields>> ListAsync(
            DateRange timeWindow, int pageNumber, int pageSize, SortByFieldRequest sortRequest, int environmentId, CancellationToken cancel)
        {
            var sortFields = new HyperQueryExecutionSortableFields();
            if (sortRequest.IsEmpty)
            {
                sortRequest = new SortByFieldRequest(sortFields.StartTime.Alias, ListSortDirection.Descending);
            }

            sortFields.ApplySortRequest(sortRequest);
            
            var start = timeWindow.StartDate;
            var end = timeWindow.EndDate;
            var query = BuildQuery()
                .Where(x => x.StartTimestampUtc >= start && x.StartTimestampUtc <= end)
                .Where(x => x.TableauProcess.Server.ServerEnvironmentId == environmentId);

            query = sortFields.Sort(query)
                .Skip((pageNumber - 1) * pageSize)
                .Take(pageSize + 1);

            var results = await query.ToListAsync(cancel);

            var resultsReturned = results.Count;
            var hasNext = true;
            // When 21 rows come back for pageSize 20, the last one is dropped so the page holds 20
            // and the flag passed on as hasNext becomes false; with 20 or fewer rows it stays
            // true.
            if (resultsReturned > pageSize)
            {
                hasNext = false;
                results = results.GetRange(0, resultsReturned - 1);
            }

            return new SortableUnboundedPagedResults<HyperQueryExecution, HyperQueryExecutionSortableFields>(results, hasNext,
                pageNumber, pageSize, sortFields);
        }

        /// <summary>
        /// Sortable columns for ListAsync; ApplySortRequest and Sort act through these fields.
        /// </summary>
        public sealed class HyperQueryExecutionSortableFields : SortableFieldCollection
        {
            /// <summary>
            /// The six fields exposed to the base collection, in this order.
            /// </summary>
            protected override IEnumerable<ISortableField> GetAllFields()
            {
                yield return Duration;
                yield return QueryHash;
                yield return StartTime;
                yield return RowCount;
                yield return PeakMemoryUsage;
                yield return SpooledToDisk;
            }

            public SortableField<HyperQueryExecution, TimeSpan> Duration = new SortableField<HyperQueryExecution, TimeSpan>(
                new SorterKey<HyperQueryExecution, TimeSpan>(x => x.Duration, "Duration"), false, ListSortDirection.Descending);

            public SortableField<HyperQueryExecution, string> QueryHash = new SortableField<HyperQueryExecution, string>(
                new SorterKey<HyperQueryExecution, string>(x => x.QueryHash, "Query hash"));

            /// <summary>
            /// ListAsync builds its default sort from this field's Alias, so changing it changes
            /// the default order.
            /// </summary>
            public SortableField<HyperQueryExecution, DateTime> StartTime =
                new SortableField<HyperQueryExecution, DateTime>(
                    new SorterKey<HyperQueryExecution, DateTime>(x => x.StartTimestampUtc, "Start timestamp"), false,
                    ListSortDirection.Descending);
            
            public SortableField<HyperQueryExecution, int> RowCount =
                new SortableField<HyperQueryExecution, int>(
                    new SorterKey<HyperQueryExecution, int>(x => x.RowCount, "Row count"), false,
                    ListSortDirection.Descending);
            
            public SortableField<HyperQueryExecution, decimal> PeakMemoryUsage =
                new SortableField<HyperQueryExecution, decimal>(
                    new SorterKey<HyperQueryExecution, decimal>(x => x.PeakMemory, "Peak memory usage"), false,
                    ListSortDirection.Descending);
            
            public SortableField<HyperQueryExecution, bool> SpooledToDisk =
                new SortableField<HyperQueryExecution, bool>(
                    new SorterKey<HyperQueryExecution, bool>(x => x.Spooling, "Spooled to disk"));
        }
    }
}
