/*
 * Builds hourly per-site totals of extract health from the per-content records and stores them in
 * PostgreSQL. Retention cleanup deletes rows in batches of 10,000 when their hour start is before
 * a cutoff. Rewriting takes a set of site ids and an hour range and resolves each content record's
 * site through its workbook or data source. It then takes each content's last state in each hour,
 * counts those states per site and hour, and upserts one row per site per hour, with zeros where
 * nothing was found.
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
using Seldavex.PowerTools.Server.Data.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    /// <summary>
    /// The entity is keyed by Guid; the content, workbook and data source tables are read only
    /// inside the SQL below.
    /// </summary>
    public class ExtractHealthBySiteRepository : ManualQueryDbContextRepository<ExtractHealthBySite, Guid>, IExtractHealthBySiteRepository
    {
        public ExtractHealthBySiteRepository(IDbContextRepositoryArgs args, IQueryHelper queryHelper) : base(args, queryHelper)
        {
        }

        public async Task<int> BulkDeleteOlderThanAsync(DateTime olderThan, IProgress<ResultCountCommandProgress> progress, int commandTimeoutSeconds, CancellationToken cancel)
        {
            await using var cmd = CreateBulkCommand();
            cmd.CommandTimeout = commandTimeoutSeconds;
            cmd.CommandType = CommandType.Text;
            // Unlike the per-content cleanup, this filters on StartedAt, the hour each row covers,
            // rather than on an end time. Each statement removes at most 10,000 rows keyed on Id.
            cmd.CommandText = QueryHelper.BatchDelete(nameof(ExtractHealthBySite), 10_000, "WHERE " + QueryHelper.QuoteColumn(nameof(ExtractHealthBySite.StartedAt)) + " < @retentionThreshold", nameof(ExtractHealthBySite.Id));
            cmd.AddParameter("retentionThreshold", olderThan);

            return await ExecuteResultCountCommandUntilZeroResultsAsync(cmd, progress, cancel);
        }

        /// <summary>
        /// Both hour bounds are truncated to the hour in SQL, and endHour is inclusive. For
        /// example, startHour 09:20 and endHour 11:05 give the hours 09:00, 10:00 and 11:00 and an
        /// overlap window of 09:00 to 12:00. An empty siteIds set matches nothing, so no rows are
        /// inserted.
        /// </summary>
        public async Task RewriteRowsAsync(IReadOnlySet<long> siteIds, DateTime startHour, DateTime endHour, TimeSpan timeout, CancellationToken cancel)
        {
            await using var cmd = Session.CreateCommand();
            cmd.SetCommandTimeout(timeout);

            // Passed as an array so the SQL can filter with = any(@siteIds) and unnest it to emit
            // zero rows for sites that have no content.
            cmd.Parameters.Add(new NpgsqlParameter("siteIds", NpgsqlTypes.NpgsqlDbType.Array | NpgsqlTypes.NpgsqlDbType.Bigint) { Value = siteIds.ToList() });
            cmd.Parameters.Add(new NpgsqlParameter("startHour", NpgsqlTypes.NpgsqlDbType.TimestampTz) { Value = startHour.EnsureUtcKind() });
            cmd.Parameters.Add(new NpgsqlParameter("endHour", NpgsqlTypes.NpgsqlDbType.TimestampTz) { Value = endHour.EnsureUtcKind() });

            // by_content resolves each record's site from its workbook, falling back to its data
            // source; records with neither are dropped by the = any filter. Ranges are half-open,
            // and a null EndedAt is an unbounded upper end, so open records overlap every later
            // hour. For each content and hour, distinct on with StartedAt desc keeps the
            // latest-starting overlapping record: yellow from 10:00 to 10:40 followed by red from
            // 10:40 counts as red for the 10:00 hour.
            cmd.CommandText = $@"
insert into {QueryHelper.QuoteTable(nameof(ExtractHealthBySite))} ({QueryHelper.QuotedColumnList(nameof(ExtractHealthBySite.SiteId), nameof(ExtractHealthBySite.StartedAt), nameof(ExtractHealthBySite.TotalBlack), nameof(ExtractHealthBySite.TotalRed), nameof(ExtractHealthBySite.TotalYellow), nameof(ExtractHealthBySite.TotalGreen))})
with
by_content as (
    select coalesce({QueryHelper.QuoteColumnWithPrefix(nameof(TableauWorkbook), nameof(TableauWorkbook.SiteId))},
                    {QueryHelper.QuoteColumnWithPrefix(nameof(TableauDataSource), nameof(TableauDataSource.TableauSiteId))}) as ""SiteId"",
           {QueryHelper.QuotedColumnList(nameof(ExtractHealthByContent.WorkbookId), nameof(ExtractHealthByContent.DataSourceId), nameof(ExtractHealthByContent.State), nameof(ExtractHealthByContent.StartedAt), nameof(ExtractHealthByContent.EndedAt))}
    from {QueryHelper.QuoteTable(nameof(ExtractHealthByContent))}
    left join {QueryHelper.QuoteTable(nameof(TableauWorkbook))} on {QueryHelper.QuoteColumnWithPrefix(nameof(TableauWorkbook), nameof(TableauWorkbook.Id))} = {QueryHelper.QuoteColumnWithPrefix(nameof(ExtractHealthByContent), nameof(ExtractHealthByContent.WorkbookId))}
    left join {QueryHelper.QuoteTable(nameof(TableauDataSource))} on {QueryHelper.QuoteColumnWithPrefix(nameof(TableauDataSource), nameof(TableauDataSource.Id))} = {QueryHelper.QuoteColumnWithPrefix(nameof(ExtractHealthByContent), nameof(ExtractHealthByContent.DataSourceId))}
    where
      -- 'by content' record's time range has any overlap with the time range we are rewriting at the 'by site' level
      tstzrange({QueryHelper.QuoteColumnWithPrefix(nameof(ExtractHealthByContent), nameof(ExtractHealthByContent.StartedAt))}, {QueryHelper.QuoteColumnWithPrefix(nameof(ExtractHealthByContent), nameof(ExtractHealthByContent.EndedAt))}) && tstzrange(date_trunc('hour', @startHour), date_trunc('hour', @endHour) + interval '1 hour')
      and coalesce({QueryHelper.QuoteColumnWithPrefix(nameof(TableauWorkbook), nameof(TableauWorkbook.SiteId))},
                   {QueryHelper.QuoteColumnWithPrefix(nameof(TableauDataSource), nameof(TableauDataSource.TableauSiteId))}) = any(@siteIds)
),
hours as (
    select hour
      from generate_series(date_trunc('hour', @startHour), date_trunc('hour', @endHour), interval '1 hour') as hour
),
by_content_final_state_per_hour as (
    select distinct on (by_content.""WorkbookId"", by_content.""DataSourceId"", hours.hour)
           by_content.*,
           hours.hour
    from by_content, hours
    -- where occurred at any point during the hour we are looking at
    where tstzrange(by_content.""StartedAt"", by_content.""EndedAt"") && tstzrange(hours.hour, hours.hour + interval '1 hour')
    order by by_content.""WorkbookId"", by_content.""DataSourceId"", hours.hour desc, by_content.""StartedAt"" desc
),
by_site as (
    select
        a.""SiteId"",
        a.hour,
        count(1) filter(where a.""State"" = {((int)ExtractHealthThresholdState.Black).ToString("D")}),
        count(1) filter(where a.""State"" = {((int)ExtractHealthThresholdState.Red).ToString("D")}),
        count(1) filter(where a.""State"" = {((int)ExtractHealthThresholdState.Yellow).ToString("D")}),
        count(1) filter(where a.""State"" = {((int)ExtractHealthThresholdState.Green).ToString("D")})
    from by_content_final_state_per_hour as a
    group by a.""SiteId"", a.hour
)
select * from by_site
union
select siteId, hours.hour, 0, 0, 0, 0
from hours, unnest(@siteIds) siteId
where not exists (select 1 from by_site where by_site.""SiteId"" = siteId and by_site.""hour"" = hours.hour)
on conflict ({QueryHelper.QuotedColumnList(nameof(ExtractHealthBySite.SiteId), nameof(ExtractHealthBySite.StartedAt))})
do update set
    {QueryHelper.QuoteColumn(nameof(ExtractHealthBySite.TotalBlack))} = {QueryHelper.QuoteColumnWithPrefix("EXCLUDED", nameof(ExtractHealthBySite.TotalBlack))},
    {QueryHelper.QuoteColumn(nameof(ExtractHealthBySite.TotalRed))} = {QueryHelper.QuoteColumnWithPrefix("EXCLUDED", nameof(ExtractHealthBySite.TotalRed))},
    {QueryHelper.QuoteColumn(nameof(ExtractHealthBySite.TotalYellow))} = {QueryHelper.QuoteColumnWithPrefix("EXCLUDED", nameof(ExtractHealthBySite.TotalYellow))},
    {QueryHelper.QuoteColumn(nameof(ExtractHealthBySite.TotalGreen))} = {QueryHelper.QuoteColumnWithPrefix("EXCLUDED", nameof(ExtractHealthBySite.TotalGreen))};
";

            // The select columns follow the insert list order (SiteId, hour, black, red, yellow,
            // green), and the state literals are the enum's integer values. on conflict on
            // (SiteId, StartedAt) needs a unique index or constraint on those columns. With that
            // in place, rerunning a range overwrites the four totals instead of adding rows, and
            // the zero-filled union rows reset stale counts for site/hour pairs that no longer
            // have content.
            await ExecuteNonQueryAsync(cmd, cancel);
        }
    }
}
