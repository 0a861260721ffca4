/*
 * Deletes old ExtractHealthJournal rows and reports, per workbook or data source, what was
 * removed, using one PostgreSQL statement. A caller sets LimitHour and optionally MaxResults, then
 * SetupDbCommand binds the parameter and builds the SQL, and Read turns the returned rows into an
 * immutable list. The statement picks the groups with the oldest EffectiveAt, deletes every
 * journal row in those groups, and returns one row per group with its site and environment. The
 * delete runs in a data-modifying CTE, so PostgreSQL executes it even though the final select
 * never reads from it.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Data;
using System.Data.Common;
using System.Linq;
using Seldavex.PowerTools.Data;

namespace Seldavex.PowerTools.Server.Data.Repositories
{
    public class DeleteExtractHealthJournalRowsGroupedByContentQuery : IDbQuery<ImmutableList<ServerMonitoring.ExtractHealthJournalContentGroup>>
    {
        /// <summary>
        /// Caps the number of workbook/data source groups, not journal rows; one group can hold
        /// many rows, and all of them are deleted.
        /// </summary>
        public const int DEFAULT_MAX_RESULTS = 1_000;

        private readonly IQueryHelper _qh;
        public DateTime LimitHour { get; set; }
        /// <summary>
        /// Written straight into the SQL text as the limit value rather than bound as a parameter.
        /// </summary>
        public int MaxResults { get; set; } = DEFAULT_MAX_RESULTS;

        public DeleteExtractHealthJournalRowsGroupedByContentQuery(IQueryHelper queryHelper)
        {
            _qh = queryHelper;
        }

        public void SetupDbCommand(DbCommand cmd, IDatabaseType dbType)
        {
            // Bound as timestamptz so that the hour comparison in the SQL is done against an
            // absolute instant.
            cmd.Parameters.Add(new Npgsql.NpgsqlParameter("limitHour", NpgsqlTypes.NpgsqlDbType.TimestampTz)
            {
                Value = LimitHour.EnsureUtcKind()
            });
            // Rows are compared by the hour they fall in, so with limitHour 10:00 a row at 10:45
            // truncates to 10:00 and is included. The rows CTE orders by each group's earliest
            // EffectiveAt before applying the limit, so the oldest groups go first, and it gathers
            // their Ids with array_agg. The del CTE unnests those arrays to delete exactly those
            // rows. The inner join to TableauSite uses the workbook's SiteId or else the data
            // source's TableauSiteId, so a group matching neither returns no row even though its
            // journal rows are deleted.
            cmd.CommandText = $@"
with rows as (
    select
        {_qh.QuotedColumnList(new[] { "WorkbookId", "DataSourceId" })},
        min({_qh.QuoteColumn("EffectiveAt")}) as {_qh.QuoteColumn("MinEffectiveAt")},
        min({_qh.QuoteColumn("InsertedAt")}) as {_qh.QuoteColumn("MinInsertedAt")},
        array_agg({_qh.QuoteColumn("Id")}) as {_qh.QuoteColumn("Id")}
    from {_qh.QuoteTable("ExtractHealthJournal")}
    where date_trunc('hour', {_qh.QuoteColumn("EffectiveAt")}) <= @limitHour
    group by {_qh.QuotedColumnList(new[] { "WorkbookId", "DataSourceId" })}
    order by min({_qh.QuoteColumn("EffectiveAt")})
    limit {MaxResults}
),
del as (
    delete from {_qh.QuoteTable("ExtractHealthJournal")}
    where {_qh.QuoteColumn("Id")} in (select unnest({_qh.QuoteColumn("Id")}) from rows)
)
select
    {_qh.QuoteColumnWithPrefix(nameof(Models.TableauSite), nameof(Models.TableauSite.EnvironmentId))},
    {_qh.QuoteColumnWithPrefix(nameof(Models.TableauSite), nameof(Models.TableauSite.Id))} as {_qh.QuoteColumn(nameof(ServerMonitoring.ExtractHealthJournalContentGroup.SiteId))},
    {_qh.QuotedColumnListWithPrefix("rows", 
                new[] { "WorkbookId", "DataSourceId", "MinEffectiveAt", "MinInsertedAt" })}
from rows
left join {_qh.QuoteTable("TableauWorkbook")} on {_qh.QuoteColumnWithPrefix("TableauWorkbook", "Id")} = {_qh.QuoteColumnWithPrefix("rows", "WorkbookId")}
left join {_qh.QuoteTable("TableauDataSource")} on {_qh.QuoteColumnWithPrefix("TableauDataSource", "Id")} = {_qh.QuoteColumnWithPrefix("rows", "DataSourceId")}
join {_qh.QuoteTable("TableauSite")} on {_qh.QuoteColumnWithPrefix("TableauSite", "Id")} = coalesce(
        {_qh.QuoteColumnWithPrefix("TableauWorkbook", "SiteId")},
        {_qh.QuoteColumnWithPrefix("TableauDataSource", nameof(Models.TableauDataSource.TableauSiteId))}
    )
order by {_qh.QuoteColumnWithPrefix(nameof(Models.TableauSite), nameof(Models.TableauSite.EnvironmentId))};
";
        }

        /// <summary>
        /// Builds one group per result row, reading columns by the aliases set in the SQL;
        /// WorkbookId and DataSourceId are read as nullable and combined into a single content id.
        /// </summary>
        public ImmutableList<ServerMonitoring.ExtractHealthJournalContentGroup> Read(IDataReader reader)
        {
            var gs = new List<ServerMonitoring.ExtractHealthJournalContentGroup>();
            while (reader.Read())
            {
                gs.Add(new ServerMonitoring.ExtractHealthJournalContentGroup(
                    EnvironmentId: reader.GetInt32(nameof(Models.TableauSite.EnvironmentId)),
                    SiteId: reader.GetInt64(nameof(ServerMonitoring.ExtractHealthJournalContentGroup.SiteId)),
                    ContentId: ServerMonitoring.TableauContentId.FromWorkbookOrDataSourceId(
                        reader.GetNullableInt64("WorkbookId"),
                        reader.GetNullableInt64("DataSourceId")
                    ),
                    MinEffectiveAt: reader.GetDateTimeUtc("MinEffectiveAt"),
                    MinInsertedAt: reader.GetDateTimeUtc("MinInsertedAt")
                ));
            }
            // Returns an empty list when no group qualified.
            return gs.ToImmutableList();
        }
    }
}
