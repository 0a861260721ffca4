/*
 * Maintains per-workbook and per-data-source extract health records in PostgreSQL using
 * hand-written SQL. Retention cleanup deletes rows in batches of 10,000 when their end time is
 * before a cutoff, and passes the progress reporter and cancellation to an inherited helper.
 * Rewriting takes a list of records and sends each column as its own typed array. In one command
 * it removes stored records that the new batch supersedes, trims the end time of the latest
 * surviving record so periods do not overlap, and then inserts the batch as given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Data;
using System.Data.Common;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;
using NewRelic.Api.Agent;
using Npgsql;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    /// <summary>
    /// The entity is keyed by Guid; Session, QueryHelper and the execute helpers used below come
    /// from the base repository.
    /// </summary>
    public class ExtractHealthByContentRepository : ManualQueryDbContextRepository<ExtractHealthByContent, Guid>, IExtractHealthByContentRepository
    {
        public ExtractHealthByContentRepository(IDbContextRepositoryArgs args, IQueryHelper queryHelper) : base(args, queryHelper)
        {
        }

        /// <summary>
        /// Rows that are still open, with a null EndedAt, never match the filter because a
        /// comparison with NULL is not true in SQL, so only finished records can age out. Each
        /// statement removes at most 10,000 rows keyed on Id.
        /// </summary>
        [Trace]
        public async Task<int> BulkDeleteOlderThanAsync(DateTime olderThan, IProgress<ResultCountCommandProgress> progress, int commandTimeoutSeconds, CancellationToken cancel)
        {
            await using var cmd = CreateBulkCommand();
            cmd.CommandTimeout = commandTimeoutSeconds;
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = QueryHelper.BatchDelete(nameof(ExtractHealthByContent), 10_000, "WHERE " + QueryHelper.QuoteColumn("EndedAt") + " < @retentionThreshold", "Id");
            cmd.AddParameter("retentionThreshold", olderThan);

            // Progress and cancellation are passed through, and the helper's count is returned
            // unchanged.
            return await ExecuteResultCountCommandUntilZeroResultsAsync(cmd, progress, cancel);
        }

        /// <summary>
        /// An empty list yields empty arrays, so unnest produces no rows and nothing is deleted,
        /// trimmed or inserted. Input records are not adjusted against each other: two input rows
        /// for the same content are inserted with the times they carry.
        /// </summary>
        public async Task RewriteRowsAsync(IReadOnlyList<ExtractHealthByContent> rows, TimeSpan timeout, CancellationToken cancel)
        {
            await using var cmd = Session.CreateCommand();
            cmd.SetCommandTimeout(timeout);

            // Every array is built from rows in the same order, so unnest in the SQL zips element
            // i of each array back into input row i. All eight arrays must stay aligned and equal
            // in length for values to pair correctly.
            cmd.Parameters.Add(new NpgsqlParameter("workbookIds", NpgsqlTypes.NpgsqlDbType.Array | NpgsqlTypes.NpgsqlDbType.Bigint) { Value = rows.Select(x => x.WorkbookId).ToArray() });
            cmd.Parameters.Add(new NpgsqlParameter("dataSourceIds", NpgsqlTypes.NpgsqlDbType.Array | NpgsqlTypes.NpgsqlDbType.Bigint) { Value = rows.Select(x => x.DataSourceId).ToArray() });
            cmd.Parameters.Add(new NpgsqlParameter("thresholdIds", NpgsqlTypes.NpgsqlDbType.Array | NpgsqlTypes.NpgsqlDbType.Uuid) { Value = rows.Select(x => x.ThresholdId).ToArray() });
            cmd.Parameters.Add(new NpgsqlParameter("states", NpgsqlTypes.NpgsqlDbType.Array | NpgsqlTypes.NpgsqlDbType.Integer) { Value = rows.Select(x => x.State).ToArray() });
            cmd.Parameters.Add(new NpgsqlParameter("startedAts", NpgsqlTypes.NpgsqlDbType.Array | NpgsqlTypes.NpgsqlDbType.TimestampTz) { Value = rows.Select(x => x.StartedAt).ToArray() });
            cmd.Parameters.Add(new NpgsqlParameter("endedAts", NpgsqlTypes.NpgsqlDbType.Array | NpgsqlTypes.NpgsqlDbType.TimestampTz) { Value = rows.Select(x => x.EndedAt).ToArray() });
            cmd.Parameters.Add(new NpgsqlParameter("yellowAts", NpgsqlTypes.NpgsqlDbType.Array | NpgsqlTypes.NpgsqlDbType.TimestampTz) { Value = rows.Select(x => x.YellowAt).ToArray() });
            cmd.Parameters.Add(new NpgsqlParameter("redAts", NpgsqlTypes.NpgsqlDbType.Array | NpgsqlTypes.NpgsqlDbType.TimestampTz) { Value = rows.Select(x => x.RedAt).ToArray() });

            // In statement one, min_started_ats takes the earliest input StartedAt for each
            // workbook/data source pair, matching nulls through is not distinct from. Stored rows
            // for that pair starting at or after it are deleted. CTEs in one PostgreSQL statement
            // share a snapshot, so the table scan in last_existing_rows still sees the deleted
            // rows, and the not exists filter drops them before the latest-starting survivor is
            // picked. The survivor's EndedAt is capped at the new start: with input starting
            // 10:00, a survivor ending null or 11:00 becomes 10:00, while one ending 09:00 stays.
            cmd.CommandText = $@"
with input as (
    select x.workbook_id,
           x.data_source_id,
           x.threshold_id,
           x.state,
           x.started_at,
           x.ended_at,
           x.yellow_at,
           x.red_at
    from unnest(@workbookIds, @dataSourceIds, @thresholdIds, @states, @startedAts, @endedAts, @yellowAts, @redAts) x(workbook_id, data_source_id, threshold_id, state, started_at, ended_at, yellow_at, red_at)
),
min_started_ats as (
    select distinct on (workbook_id, data_source_id)
           workbook_id, data_source_id, started_at
    from input
    order by workbook_id, data_source_id, started_at
),
delete_replaced as (
    delete from {QueryHelper.QuoteTable(nameof(ExtractHealthByContent))}
    using min_started_ats
    where min_started_ats.workbook_id is not distinct from {QueryHelper.QuoteColumnWithPrefix(nameof(ExtractHealthByContent), nameof(ExtractHealthByContent.WorkbookId))}
      and min_started_ats.data_source_id is not distinct from {QueryHelper.QuoteColumnWithPrefix(nameof(ExtractHealthByContent), nameof(ExtractHealthByContent.DataSourceId))}
      and {QueryHelper.QuoteColumnWithPrefix(nameof(ExtractHealthByContent), nameof(ExtractHealthByContent.StartedAt))} >= min_started_ats.started_at
    returning {QueryHelper.QuoteColumnWithPrefix(nameof(ExtractHealthByContent), nameof(ExtractHealthByContent.Id))}
),
last_existing_rows as (
    select distinct on ({QueryHelper.QuoteColumnWithPrefix(nameof(ExtractHealthByContent), nameof(ExtractHealthByContent.WorkbookId))},
                        {QueryHelper.QuoteColumnWithPrefix(nameof(ExtractHealthByContent), nameof(ExtractHealthByContent.DataSourceId))})
        {QueryHelper.QuoteColumnWithPrefix(nameof(ExtractHealthByContent), nameof(ExtractHealthByContent.Id))},
        min_started_ats.started_at
    from {QueryHelper.QuoteTable(nameof(ExtractHealthByContent))}, min_started_ats
    where min_started_ats.workbook_id is not distinct from {QueryHelper.QuoteColumnWithPrefix(nameof(ExtractHealthByContent), nameof(ExtractHealthByContent.WorkbookId))}
      and min_started_ats.data_source_id is not distinct from {QueryHelper.QuoteColumnWithPrefix(nameof(ExtractHealthByContent), nameof(ExtractHealthByContent.DataSourceId))}
      and not exists (select 1 from delete_replaced where ""Id"" = {QueryHelper.QuoteColumnWithPrefix(nameof(ExtractHealthByContent), nameof(ExtractHealthByContent.Id))})
    order by {QueryHelper.QuoteColumnWithPrefix(nameof(ExtractHealthByContent), nameof(ExtractHealthByContent.WorkbookId))},
             {QueryHelper.QuoteColumnWithPrefix(nameof(ExtractHealthByContent), nameof(ExtractHealthByContent.DataSourceId))},
             {QueryHelper.QuoteColumnWithPrefix(nameof(ExtractHealthByContent), nameof(ExtractHealthByContent.StartedAt))} desc
)
-- avoid overlapping timeframes by ending prior states
update {QueryHelper.QuoteTable(nameof(ExtractHealthByContent))}
set {QueryHelper.QuoteColumn(nameof(ExtractHealthByContent.EndedAt))} = case when {QueryHelper.QuoteColumn(nameof(ExtractHealthByContent.EndedAt))} is null then last_existing_rows.started_at
                                                                    when {QueryHelper.QuoteColumn(nameof(ExtractHealthByContent.EndedAt))} > last_existing_rows.started_at then last_existing_rows.started_at
                                                                    else {QueryHelper.QuoteColumn(nameof(ExtractHealthByContent.EndedAt))} end
from last_existing_rows
where last_existing_rows.""Id"" = {QueryHelper.QuoteColumnWithPrefix(nameof(ExtractHealthByContent), nameof(ExtractHealthByContent.Id))}

;with input as (
    select x.workbook_id,
           x.data_source_id,
           x.threshold_id,
           x.state,
           x.started_at,
           x.ended_at,
           x.yellow_at,
           x.red_at
    from unnest(@workbookIds, @dataSourceIds, @thresholdIds, @states, @startedAts, @endedAts, @yellowAts, @redAts) x(workbook_id, data_source_id, threshold_id, state, started_at, ended_at, yellow_at, red_at)
)
insert into {QueryHelper.QuoteTable(nameof(ExtractHealthByContent))} ({QueryHelper.QuotedColumnList(nameof(ExtractHealthByContent.WorkbookId), nameof(ExtractHealthByContent.DataSourceId), nameof(ExtractHealthByContent.ThresholdId), nameof(ExtractHealthByContent.State), nameof(ExtractHealthByContent.StartedAt), nameof(ExtractHealthByContent.EndedAt), nameof(ExtractHealthByContent.YellowAt), nameof(ExtractHealthByContent.RedAt))})
select workbook_id, data_source_id, threshold_id, state, started_at, ended_at, yellow_at, red_at
from input;";

            // The command holds two statements. The second reinserts the input only after the
            // first has deleted and trimmed, so the new rows are neither removed by the StartedAt
            // >= minimum delete nor picked as the survivor to trim.
            await ExecuteNonQueryAsync(cmd, cancel);
        }
    }
}
