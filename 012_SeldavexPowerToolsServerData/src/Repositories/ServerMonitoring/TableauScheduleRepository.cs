using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    /// <summary>
    /// Schedules of the monitored server; bulk deletes go through raw batched commands, their
    /// history rows first.
    /// </summary>
    public class TableauScheduleRepository : ManualQueryDbContextRepository<TableauSchedule, Guid>, ITableauScheduleRepository
    {
        public TableauScheduleRepository(IDbContextRepositoryArgs args, IQueryHelper queryHelper) : base(args, queryHelper)
        {
        }

        [NewRelic.Api.Agent.Trace]
        public async Task BulkDeleteByEnvironmentIdAsync(int environmentId, CancellationToken cancel)
        {
            var q = QueryHelper;
            var scheduleCondition = $"WHERE {q.QuoteColumn(nameof(TableauSchedule.EnvironmentId))} = @envId";
            using (var historyCmd = CreateBulkCommand())
            {
                historyCmd.CommandType = CommandType.Text;
                historyCmd.CommandText = q.BatchDelete(nameof(TableauScheduleHistory), 10_000, $@"
WHERE {q.QuoteColumn(nameof(TableauScheduleHistory.ScheduleId))} IN (SELECT {q.QuoteColumn(nameof(TableauSchedule.Id))} FROM {q.QuoteTable(nameof(TableauSchedule))} {scheduleCondition})");
                historyCmd.AddParameter("envId", environmentId);
                await ExecuteResultCountCommandUntilZeroResultsAsync(historyCmd, cancel);
            }

            using (var cmd = CreateBulkCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = q.BatchDelete(nameof(TableauSchedule), 10_000, scheduleCondition);
                cmd.AddParameter("envId", environmentId);
                await ExecuteResultCountCommandUntilZeroResultsAsync(cmd, cancel);
            }
        }

        /// <summary>
        /// Marks the environment's schedules with the given LUIDs as deleted, stamping the time once.
        /// </summary>
        public async Task UpdateDeletedSchedulesAsync(IEnumerable<Guid> schedulesUpdated, int environmentId, CancellationToken cancellationToken)
        {
            var luids = schedulesUpdated.ToList();
            var now = Clock.Default.UtcNow;
            foreach (var schedule in await BuildQuery()
                         .Where(x => x.EnvironmentId == environmentId && luids.Contains(x.TableauScheduleLuid) && !x.IsDeleted)
                         .ToListAsync(cancellationToken))
            {
                schedule.IsDeleted = true;
                schedule.DeletedAt = now;
            }

            await SaveChangesAsync(cancellationToken);
        }
    }
}
