using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using NewRelic.Api.Agent;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;
using Seldavex.PowerTools.Server.Data.Queries;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    /// <summary>
    /// Task history snapshots: upserted through upserttableautaskhistory, read back per task in time
    /// order or as effective schedule periods per content.
    /// </summary>
    public class TableauTaskHistoryRepository : ManualQueryDbContextRepository<TableauTaskHistory, Guid>,
        ITableauTaskHistoryRepository
    {
        private readonly IQueryFactory _queryFactory;

        public TableauTaskHistoryRepository(IDbContextRepositoryArgs args, IQueryHelper queryHelper, IQueryFactory queryFactory)
            : base(args, queryHelper)
        {
            _queryFactory = queryFactory;
        }

        [Trace]
        public async Task<int> BulkDeleteOlderThanAsync(DateTime olderThan, IProgress<ResultCountCommandProgress> progress,
            int commandTimeoutSeconds, CancellationToken cancel)
        {
            using var cmd = CreateBulkCommand();
            cmd.CommandTimeout = commandTimeoutSeconds;
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = QueryHelper.BatchDelete("TableauTaskHistory", 10000,
                $"WHERE {QueryHelper.QuoteColumn("CreatedAt")} < @limitTimestamp", "Id");
            cmd.AddParameter("limitTimestamp", olderThan);

            return await ExecuteResultCountCommandUntilZeroResultsAsync(cmd, progress, cancel);
        }

        public async Task<Dictionary<Guid, List<TableauTaskHistory>>> GetChronologicalByTaskIdAsync(IEnumerable<Guid> taskIds,
            CancellationToken cancel, params Func<IQueryable<TableauTaskHistory>, IQueryable<TableauTaskHistory>>[] eagerLoading)
        {
            var ids = taskIds.ToList();
            var rows = await BuildQuery(eagerLoading)
                .Where(x => ids.Contains(x.TaskId))
                .OrderBy(x => x.CreatedAt)
                .ToListAsync(cancel);

            return rows.GroupBy(x => x.TaskId).ToDictionary(g => g.Key, g => g.ToList());
        }

        public Task<TableauTaskHistory[]> UpsertAsync(IEnumerable<TableauTaskHistoryUpsertRecord> upsertRecords, CancellationToken cancel)
        {
            return _queryFactory.TableauTaskHistoryUpsert(upsertRecords).RunAsync(cancel);
        }

        public Task<Dictionary<TableauContentId, List<TableauScheduleEffectiveDetails>>> GetHistoryByContentAsync(
            IEnumerable<TableauContentId> contentIds, DateTime startingAt, CancellationToken cancel)
        {
            var query = new TableauScheduleEffectiveDetailsByContentQuery(QueryHelper) { StartingAt = startingAt };
            query.ContentIds.UnionWith(contentIds);

            return ExecuteQueryAsync(query, cancel);
        }
    }
}
