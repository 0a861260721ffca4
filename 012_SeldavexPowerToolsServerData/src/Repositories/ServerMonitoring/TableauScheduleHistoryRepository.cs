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
    /// Schedule history snapshots: upserted through upserttableauschedulehistory and read back per
    /// schedule in time order.
    /// </summary>
    public class TableauScheduleHistoryRepository : ManualQueryDbContextRepository<TableauScheduleHistory, Guid>,
        ITableauScheduleHistoryRepository
    {
        private readonly IQueryFactory _queryFactory;

        public TableauScheduleHistoryRepository(IDbContextRepositoryArgs args, IQueryHelper queryHelper, IQueryFactory queryFactory)
            : base(args, queryHelper)
        {
            _queryFactory = queryFactory;
        }

        [Trace]
        public async Task<int> BulkDeleteOlderThanAsync(DateTime olderThan, IProgress<ResultCountCommandProgress> progress,
            int commandtimeoutseconds, CancellationToken cancel)
        {
            using var cmd = CreateBulkCommand();
            cmd.CommandTimeout = commandtimeoutseconds;
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = QueryHelper.BatchDelete("TableauScheduleHistory", 10000,
                $"WHERE {QueryHelper.QuoteColumn("CreatedAt")} < @limitTimestamp", "Id");
            cmd.AddParameter("limitTimestamp", olderThan);

            return await ExecuteResultCountCommandUntilZeroResultsAsync(cmd, progress, cancel);
        }

        public async Task<Dictionary<Guid, List<TableauScheduleHistory>>> GetChronologicalByScheduleIdAsync(IEnumerable<Guid> scheduleIds,
            CancellationToken cancel)
        {
            var ids = scheduleIds.ToList();
            var rows = await BuildQuery()
                .Where(x => ids.Contains(x.ScheduleId))
                .OrderBy(x => x.CreatedAt)
                .ToListAsync(cancel);

            return rows.GroupBy(x => x.ScheduleId).ToDictionary(g => g.Key, g => g.ToList());
        }

        public Task<TableauScheduleHistory[]> UpsertAsync(IEnumerable<TableauScheduleHistoryUpsertRecord> upsertRecords,
            CancellationToken cancel)
        {
            return _queryFactory.TableauScheduleHistoryUpsert(upsertRecords).RunAsync(cancel);
        }
    }
}
