/*
 * Keeps the extract health journal, a table of (WorkbookId, DataSourceId, EffectiveAt) rows.
 * Deleting old rows goes through a separate query object. Adding rows is done here with raw
 * PostgreSQL that finds, for a time window, scheduled content that has no content-level health
 * record yet, plus open health records that crossed a yellow or red time inside that window. The
 * overload without a current time reads it from the injected clock, so callers normally pass only
 * the oldest hour.
 */
using Microsoft.EntityFrameworkCore;
using System.Collections.Immutable;
using Npgsql;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring;

public class ExtractHealthJournalRepository : ManualQueryDbContextRepository<ExtractHealthJournal, Guid>,
                                              IExtractHealthJournalRepository
{
  /// <summary>
  /// Used only to supply the current time for the overload that does not take an explicit
  /// currentHour.
  /// </summary>
  private readonly IClock _clock;

  public ExtractHealthJournalRepository(IDbContextRepositoryArgs args, IQueryHelper queryHelper, IClock clock)
    : base(args, queryHelper)
  {
    _clock = clock;
  }

  public async Task<ImmutableList<ExtractHealthJournalContentGroup>> DeleteExtractHealthJournalRowsGroupedByContentAsync(
    DateTime limitHour,
    int maxResults = 1000,
    CancellationToken cancel = default
  )
  {
    // The delete-and-group SQL lives in the query object; this method only passes the cutoff and
    // the row cap, which defaults to 1000.
    var query = new DeleteExtractHealthJournalRowsGroupedByContentQuery(QueryHelper)
    {
      LimitHour = limitHour, MaxResults = maxResults,
    };
    return await ExecuteQueryAsync(query, cancel);
  }

  public async Task InsertScheduledContentWithoutActivityOrExceededThresholdAsync(DateTime oldestHour, CancellationToken cancel)
  {
    // The clock value is passed as-is. The SQL compares date_trunc('hour', x) <= @currentHour, so
    // with a current time of 10:45, an event at 10:59 truncates to 10:00 and still counts as
    // inside the window.
    await InsertScheduledContentWithoutActivityOrExceededThresholdAsync(oldestHour, _clock.UtcNow, cancel);
  }

  /*
   * Generate "delayed started" events for content that has not run since `oldestHour` but has exceeded a threshold by now.
   */
  public async Task InsertScheduledContentWithoutActivityOrExceededThresholdAsync(DateTime oldestHour, DateTime currentHour, CancellationToken cancel)
  {
    await using var cmd = Session.CreateCommand();
    // Both bounds are typed timestamptz and passed through EnsureUtcKind, so the SQL compares them
    // against timestamp columns as UTC instants.
    cmd.Parameters.Add(new NpgsqlParameter("currentHour", NpgsqlTypes.NpgsqlDbType.TimestampTz)
    {
      Value = currentHour.EnsureUtcKind(),
    });
    cmd.Parameters.Add(new NpgsqlParameter("oldestHour", NpgsqlTypes.NpgsqlDbType.TimestampTz)
    {
      Value = oldestHour.EnsureUtcKind(),
    });
    // The first branch takes tasks alive in the window (not deleted, or deleted at or after
    // oldestHour and no later than currentHour's hour), created by currentHour, tied to a workbook
    // or data source, and with no ExtractHealthByContent row for either id; they are stamped at
    // oldestHour. The second branch takes open health rows (EndedAt null) whose YellowAt is in the
    // window while not yet Yellow or Red, or whose RedAt is in the window while not yet Red;
    // YellowAt wins over RedAt. UNION removes duplicate rows, and DISTINCT ON keeps one row per id
    // pair in each branch.
    cmd.CommandText = $@"
insert into {QueryHelper.QuoteTable("ExtractHealthJournal")} ({QueryHelper.QuotedColumnList("WorkbookId", "DataSourceId", "EffectiveAt")})
-- scheduled content that isn't in the content-level health table yet
select distinct on ({QueryHelper.QuoteColumn("WorkbookId")}, {QueryHelper.QuoteColumn("DataSourceId")})
       {QueryHelper.QuoteColumn("WorkbookId")},
       {QueryHelper.QuoteColumn("DataSourceId")},
       @oldestHour
from {QueryHelper.QuoteTable("TableauTask")} t
where ({QueryHelper.QuoteColumn("DeletedAt")} is null
       or ({QueryHelper.QuoteColumn("DeletedAt")} >= @oldestHour and date_trunc('hour', {QueryHelper.QuoteColumn("DeletedAt")}) <= @currentHour))
  and date_trunc('hour', {QueryHelper.QuoteColumn("CreatedAt")}) <= @currentHour
  and ({QueryHelper.QuoteColumn("WorkbookId")} is not null or {QueryHelper.QuoteColumn("DataSourceId")} is not null)
  and not exists (select 1
                  from {QueryHelper.QuoteTable("ExtractHealthByContent")}
                  where ({QueryHelper.QuoteColumn("WorkbookId")} is not null
                         and {QueryHelper.QuoteColumn("WorkbookId")} = {QueryHelper.QuoteColumnWithPrefix("t", "WorkbookId")})
                     or ({QueryHelper.QuoteColumn("DataSourceId")} is not null
                         and {QueryHelper.QuoteColumn("DataSourceId")} = {QueryHelper.QuoteColumnWithPrefix("t", "DataSourceId")}))

union
-- content that has crossed into a delayed state based on prior content-level health
select distinct on ({QueryHelper.QuoteColumn("WorkbookId")}, {QueryHelper.QuoteColumn("DataSourceId")})
       {QueryHelper.QuoteColumn("WorkbookId")},
       {QueryHelper.QuoteColumn("DataSourceId")},

       -- use the earliest delayed at time that is within bounds
       case when {QueryHelper.QuoteColumn("YellowAt")} >= @oldestHour
             and date_trunc('hour', {QueryHelper.QuoteColumn("YellowAt")}) <= @currentHour
            then {QueryHelper.QuoteColumn("YellowAt")}
            when {QueryHelper.QuoteColumn("RedAt")} >= @oldestHour
             and date_trunc('hour', {QueryHelper.QuoteColumn("RedAt")}) <= @currentHour
            then {QueryHelper.QuoteColumn("RedAt")}
        end
from {QueryHelper.QuoteTable("ExtractHealthByContent")}
where {QueryHelper.QuoteColumn("EndedAt")} is null
  and (({QueryHelper.QuoteColumn("State")} <> {(int)ExtractHealthThresholdState.Yellow}
        and {QueryHelper.QuoteColumn("State")} <> {(int)ExtractHealthThresholdState.Red}
        and {QueryHelper.QuoteColumn("YellowAt")} <= @currentHour
        and {QueryHelper.QuoteColumn("YellowAt")} >= @oldestHour)
       or ({QueryHelper.QuoteColumn("State")} <> {(int)ExtractHealthThresholdState.Red}
        and {QueryHelper.QuoteColumn("RedAt")} <= @currentHour
        and {QueryHelper.QuoteColumn("RedAt")} >= @oldestHour))
";
    // Only the side effect matters here; the affected row count is discarded.
    await ExecuteNonQueryAsync(cmd, cancel);
  }
}
