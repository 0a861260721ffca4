/*
 * Deletes process history rows in bulk, either for every process that belongs to one server or for
 * rows that ended before a cutoff time. Both methods build a text command from the query helper's
 * BatchDelete with a WHERE clause. They bind their value as a named parameter instead of splicing
 * it into the SQL. They then pass the command to ExecuteResultCountCommandUntilZeroResultsAsync.
 */
using System;
using System.Data;
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using NewRelic.Api.Agent;
using Seldavex.PowerTools;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Server.Data.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories
{
    public class TableauProcessHistoryRepository : ManualQueryDbContextRepository<TableauProcessHistory, int>, ITableauProcessHistoryRepository
    {
        public TableauProcessHistoryRepository(IDbContextRepositoryArgs args, [NotNull] IQueryHelper queryHelper)
            : base(args, queryHelper)
        {
        }

        /// <summary>
        /// History rows are matched to a server through a subquery on the process table. Any row
        /// whose ProcessId belongs to a process with the given ServerId is deleted. The batch size
        /// given to BatchDelete here is 1000.
        /// </summary>
        public async Task BulkDeleteByServerIdAsync(int serverId, CancellationToken cancel)
        {
            var helper = QueryHelper;
            using (var cmd = CreateBulkCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = helper.BatchDelete(
                    nameof(TableauProcessHistory),
                    1000,
                    $@"
                    WHERE {helper.QuoteColumn(nameof(TableauProcessHistory.ProcessId))} IN (
                    SELECT {helper.QuoteColumn(nameof(TableauProcess.Id))}
                    FROM {helper.QuoteTable(nameof(TableauProcess))}
                    WHERE {helper.QuoteColumn(nameof(TableauProcess.ServerId))} = @serverId
                    )");
                // The parameter name has to match @serverId in the subquery text, or the command
                // has no value for it.
                cmd.AddParameter("serverId", serverId);
                await ExecuteResultCountCommandUntilZeroResultsAsync(cmd, cancel);
            }
        }

        [Trace]
        public async Task<int> BulkDeleteOlderThanAsync(DateTime olderThan,
            IProgress<ResultCountCommandProgress> progress,
            int commandTimeoutSeconds,
            CancellationToken cancel)
        {
            // Age is judged by EndTimestampUtc, so a row is deleted only when it ended strictly
            // before olderThan.
            const string timeColumn = nameof(TableauProcessHistory.EndTimestampUtc);
            var helper = QueryHelper;
            using (var cmd = CreateBulkCommand())
            {
                // The caller's timeout is set on this command, while the server-id delete keeps
                // the command's default.
                cmd.CommandTimeout = commandTimeoutSeconds;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = helper.BatchDelete(
                    nameof(TableauProcessHistory),
                    10000, @"
              WHERE " + helper.QuoteColumn(timeColumn) + " < @time");

                cmd.AddParameter("time", olderThan);

                // The count from the executor is returned to the caller, and progress reports go
                // to the supplied IProgress.
                return await ExecuteResultCountCommandUntilZeroResultsAsync(cmd, progress, cancel);
            }
        }
    }
}
