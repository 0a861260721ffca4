using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;
using Seldavex.PowerTools.Server.Data.Queries;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    /// <summary>
    /// Tasks of the monitored server; bulk deletes go through raw batched commands, their history
    /// rows first.
    /// </summary>
    public class TableauTaskRepository : ManualQueryDbContextRepository<TableauTask, Guid>, ITableauTaskRepository
    {
        public TableauTaskRepository(IDbContextRepositoryArgs args, IQueryHelper queryHelper) : base(args, queryHelper)
        {
        }

        /// <summary>
        /// Deletes the tasks deleted on the monitored server before the cutoff, with their history.
        /// </summary>
        [NewRelic.Api.Agent.Trace]
        public Task<int> BulkDeleteOlderThanAsync(DateTime olderThan, IProgress<ResultCountCommandProgress> progress,
            int commandTimeoutSeconds, CancellationToken cancel)
        {
            var q = QueryHelper;
            return DeleteWithHistoryAsync($"WHERE {q.QuoteColumn(nameof(TableauTask.IsDeleted))} = {q.True()} AND {q.QuoteColumn(nameof(TableauTask.DeletedAt))} < @olderThan",
                "olderThan", olderThan, progress, commandTimeoutSeconds, cancel);
        }

        [NewRelic.Api.Agent.Trace]
        public Task BulkDeleteByEnvironmentIdAsync(int environmentId, CancellationToken cancel)
        {
            return DeleteWithHistoryAsync($"WHERE {QueryHelper.QuoteColumn(nameof(TableauTask.EnvironmentId))} = @envId",
                "envId", environmentId, null, 60 * 60 * 24, cancel);
        }

        private async Task<int> DeleteWithHistoryAsync(string taskCondition, string parameterName, object value,
            IProgress<ResultCountCommandProgress> progress, int commandTimeoutSeconds, CancellationToken cancel)
        {
            var q = QueryHelper;
            using (var historyCmd = CreateBulkCommand())
            {
                historyCmd.CommandTimeout = commandTimeoutSeconds;
                historyCmd.CommandType = CommandType.Text;
                historyCmd.CommandText = q.BatchDelete(nameof(TableauTaskHistory), 10_000, $@"
WHERE {q.QuoteColumn(nameof(TableauTaskHistory.TaskId))} IN (SELECT {q.QuoteColumn(nameof(TableauTask.Id))} FROM {q.QuoteTable(nameof(TableauTask))} {taskCondition})");
                historyCmd.AddParameter(parameterName, value);
                await ExecuteResultCountCommandUntilZeroResultsAsync(historyCmd, cancel);
            }

            using (var cmd = CreateBulkCommand())
            {
                cmd.CommandTimeout = commandTimeoutSeconds;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = q.BatchDelete(nameof(TableauTask), 10_000, taskCondition);
                cmd.AddParameter(parameterName, value);
                return await ExecuteResultCountCommandUntilZeroResultsAsync(cmd, progress, cancel);
            }
        }

        /// <summary>
        /// Passes items to the lookup query for this environment, which fills in their LUIDs.
        /// </summary>
        public Task LoadTableauTaskLuidMapAsync(int environmentId, IList<TableauTaskIdToLuidMapItem> items,
            CancellationToken cancel)
        {
            return ExecuteQueryAsync(new TableauTaskIdToLuidLookupQuery(QueryHelper, environmentId, items), cancel);
        }

        /// <summary>
        /// Marks the environment's tasks with the given LUIDs as deleted, stamping the time once.
        /// </summary>
        public async Task UpdateDeletedTasksAsync(ImmutableArray<Guid> toImmutableArray, int serverEnvironmentId, CancellationToken cancellationToken)
        {
            var luids = toImmutableArray.Select(x => (Guid?)x).ToList();
            var now = Clock.Default.UtcNow;
            foreach (var task in await BuildQuery()
                         .Where(x => x.EnvironmentId == serverEnvironmentId && luids.Contains(x.TableauTaskLuid) && !x.IsDeleted)
                         .ToListAsync(cancellationToken))
            {
                task.IsDeleted = true;
                task.DeletedAt = now;
            }

            await SaveChangesAsync(cancellationToken);
        }
    }
}
