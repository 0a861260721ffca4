/*
 * Stores and prunes status history for monitored processes, keyed by Guid. Inserts go through an
 * injected copy inserter, and deletes are batch SQL commands built by the query helper. The
 * lookups query through BuildQuery with any eager-loading callbacks the caller passes. The
 * age-based purge keeps the newest row of each server, type and port group so the latest known
 * state survives, but it still removes old rows of the Removed type. Both matching methods return
 * the most recently inserted row that fits, and they throw when none exists because they call
 * First.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Microsoft.EntityFrameworkCore;
using Seldavex.PowerTools;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Data.Queries.Postgres;

namespace Seldavex.PowerTools.Server.Data.Repositories
{
    /*
     Take the current status record and look back for matching records from the same server,proc, type and state
          n06 :: 15:00 active
          n06 :: 15:01 active
          n06 :: 15:02 active 
          n06 :: 15:03 active <-- This is the current
     */


    public class TableauProcessStatusHistoryRepository : ManualQueryDbContextRepository<TableauProcessStatusHistory, Guid>, ITableauProcessStatusHistoryRepository
    {
        /// <summary>
        /// Bulk writer that only InsertAsync uses.
        /// </summary>
        private readonly ICopyInserter<TableauProcessStatusHistory> _copyInserter;

        public TableauProcessStatusHistoryRepository(IDbContextRepositoryArgs args, ICopyInserter<TableauProcessStatusHistory> copyInserter, IQueryHelper queryHelper)
            : base(args, queryHelper)
        {
            _copyInserter = copyInserter;
        }

        /// <summary>
        /// A row is deleted when its ChangedAt is before the cutoff and it is either not the newest
        /// row of its ServerId, Type and Port group, or of the Removed type. The DISTINCT ON
        /// subquery is PostgreSQL syntax. It keeps the first row per group after ordering by
        /// ChangedAt descending, which is the newest row over all times. Example: n06 has rows at
        /// 15:00 to 15:03 and all are older than the cutoff. Only 15:03 stays, and even that row
        /// goes if its type is Removed.
        /// </summary>
        public async Task<int> BulkDeleteOlderThanAsync(DateTime olderThan, IProgress<ResultCountCommandProgress> progress, int commandTimeoutSeconds, CancellationToken cancel)
        {
            var helper = QueryHelper;
            using (var cmd = CreateBulkCommand())
            {
                cmd.CommandTimeout = commandTimeoutSeconds;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = helper.BatchDelete(
                    nameof(TableauProcessStatusHistory),
                    10000,
                    $@"
WHERE {helper.QuoteColumn(nameof(TableauProcessStatusHistory.ChangedAt))} < @time
  AND (
    {helper.QuoteColumn(nameof(TableauProcessStatusHistory.Id))} NOT IN (
        SELECT DISTINCT ON ({helper.QuotedColumnList(nameof(TableauProcessStatusHistory.ServerId), nameof(TableauProcessStatusHistory.Type), nameof(TableauProcessStatusHistory.Port))}) {helper.QuoteColumn(nameof(TableauProcessStatusHistory.Id))}
        FROM {helper.QuoteTable(nameof(TableauProcessStatusHistory))}
        ORDER BY {helper.QuotedColumnList(nameof(TableauProcessStatusHistory.ServerId), nameof(TableauProcessStatusHistory.Type), nameof(TableauProcessStatusHistory.Port))},
                 {helper.QuoteColumn(nameof(TableauProcessStatusHistory.ChangedAt))} DESC
    )
    OR {helper.QuoteColumn(nameof(TableauProcessStatusHistory.Type))} = @removedType
  )
");

                // EnsureUtcKind marks the cutoff as UTC before it is compared with ChangedAt.
                cmd.AddParameter("time", olderThan.EnsureUtcKind());
                // The enum is bound as its int value so it compares with the Type column.
                cmd.AddParameter("removedType", (int)TableauProcessType.Removed);

                return await ExecuteResultCountCommandUntilZeroResultsAsync(cmd, progress, cancel);
            }
        }

        [ItemNotNull]
        public async Task<IList<TableauProcessStatusHistory>> GetByEnvironmentAsync(int serverEnvironmentId, params System.Func<IQueryable<TableauProcessStatusHistory>, IQueryable<TableauProcessStatusHistory>>[] eagerLoading)
        {
            // An Include of Server is appended to the caller's callbacks so the filter can read
            // ServerEnvironmentId. Rows without a Server are dropped.
            return await BuildQuery(eagerLoading.Append(q => q.Include(s => s.Server)).ToArray())
                .Where(s => s.Server != null && s.Server.ServerEnvironmentId == serverEnvironmentId)
                .ToListAsync();
        }


        /// <summary>
        /// For each current status, this finds the newest row by InsertedAt that has the same
        /// server, type and port and whose CurrentState equals that status. Ids come back in the
        /// order of dbProcs. It runs one synchronous query per process, and First throws if a
        /// process has no matching row.
        /// </summary>
        [NotNull]
        public List<Guid> GetMatchingStateChangeByProcess([NotNull] List<TableauProcessCurrentStatus> dbProcs, [ItemNotNull] params Func<IQueryable<TableauProcessStatusHistory>, IQueryable<TableauProcessStatusHistory>>[] eagerLoading)
        {

            List<Guid> res = new List<Guid>();
            foreach (var dbProc in dbProcs)
            {
                var latestChange = BuildQuery(eagerLoading)
                    .Where(
                        x => x.ServerId == dbProc.ServerId &&
                             x.Type == dbProc.Type &&
                             x.Port == dbProc.Port &&
                             x.CurrentState == dbProc.Status)
                    .OrderByDescending(x => x.InsertedAt)
                    .First();
                res.Add(latestChange.Id);
            }

            return res;
        }

        public async Task<IImmutableList<TableauProcessStatusHistory>> InsertAsync(IEnumerable<TableauProcessStatusHistory> requests, CancellationToken cancel)
        {
            // ServerId, Port and Type selectors are passed to the copy inserter along with a null
            // argument. The rows it returns are handed back as is.
            return await _copyInserter.ExecuteAsync(requests, cancel, null, q => q.ServerId, q => q.Port, q => q.Type);
        }

        /// <summary>
        /// Removes all history of one server by its ServerId column, in batches of 1000. Unlike the
        /// age purge, it keeps no latest row per group.
        /// </summary>
        public async Task BulkDeleteByServerIdAsync(int serverId, CancellationToken cancel)
        {
            var helper = QueryHelper;
            using (var cmd = CreateBulkCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = helper.BatchDelete(
                    nameof(TableauProcessStatusHistory),
                    1000,
                    $@"
                    WHERE {helper.QuoteColumn(nameof(TableauProcessStatusHistory.ServerId))} = @serverId
                    ");
                cmd.AddParameter("serverId", serverId);
                await ExecuteResultCountCommandUntilZeroResultsAsync(cmd, cancel);
            }
        }


        /// <summary>
        /// Finds the newest row by InsertedAt for the same server, type and port that either is
        /// Down or moved into Unlicensed from Unknown, Active, Busy or Passive. recentChange itself
        /// can be the result if it fits. First throws when nothing matches, so null is never
        /// returned.
        /// </summary>
        public TableauProcessStatusHistory? GetMatchingGroupChangeByProcess(TableauProcessStatusHistory recentChange, [ItemNotNull] params Func<IQueryable<TableauProcessStatusHistory>, IQueryable<TableauProcessStatusHistory>>[] eagerLoading)
        {

            var matchingDownRecord = BuildQuery(eagerLoading)
                   .Where(
                        x => x.ServerId == recentChange.ServerId &&
                             x.Type == recentChange.Type &&
                             x.Port == recentChange.Port &&
                             // The last state CANNOT be any of these. if it is, this is the first disabled
                             // so we need to keep it.
                             (
                                (
                                  (x.PreviousState == TableauProcessStatus.Unknown ||
                                  x.PreviousState == TableauProcessStatus.Active ||
                                  x.PreviousState == TableauProcessStatus.Busy ||
                                  x.PreviousState == TableauProcessStatus.Passive)
                                   
                                  && x.CurrentState == TableauProcessStatus.Unlicensed
                                )
                                || (
                                    x.CurrentState == TableauProcessStatus.Down
                                )
                            )
                    )
                    .OrderByDescending(x => x.InsertedAt).First();
            return matchingDownRecord;
        }

    }
}
