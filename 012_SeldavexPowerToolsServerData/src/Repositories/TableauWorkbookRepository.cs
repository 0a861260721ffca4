/*
 * Provides data access for workbook rows, combining Entity Framework queries with hand-written
 * SQL. Lookups by site or by Tableau entity ID go through BuildQuery and LINQ. The paged list and
 * stub lookup are separate query objects run through ExecuteQueryAsync. Bulk deletion reruns a
 * batched delete until no rows remain. EnsureStubsExistWithTableauIdsAsync sends a whole batch of
 * workbooks as parallel PostgreSQL arrays into a single update-then-insert statement.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;
using Microsoft.EntityFrameworkCore;
using NewRelic.Api.Agent;
using Npgsql;
using NpgsqlTypes;
using Seldavex.PowerTools.Linq;
using Seldavex.PowerTools.Server.Data.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories
{
    public class TableauWorkbookRepository : ManualQueryDbContextRepository<TableauWorkbook, long>, ITableauWorkbookRepository
    {
        public TableauWorkbookRepository(IDbContextRepositoryArgs args, IQueryHelper queryHelper) : base(args, queryHelper)
        { }
        
        /// <summary>
        /// Returns every workbook row of the site, including rows flagged IsDeleted, because no
        /// deletion filter is applied; the eager-loading functions are passed through to
        /// BuildQuery.
        /// </summary>
        public IList<TableauWorkbook> GetBySite(long siteId, params Func<IQueryable<TableauWorkbook>, IQueryable<TableauWorkbook>>[] eagerLoading)
        {
            var query = this.BuildQuery(eagerLoading);

            var retVal = query.Where(x => x.SiteId == siteId);

            return retVal.ToList();
        }

        /// <summary>
        /// Returns the newest row for the environment and Tableau ID, or null when none matches.
        /// </summary>
        public async Task<TableauWorkbook> GetLatestByTableauEntityIdAsync(int environmentId, int tableauEntityId, CancellationToken cancel, DateTime? timestampUtcHint = default)
        {
            var query = this.BuildQuery(
                q => q.Include(w => w.Site)
            ).Where(w => w.Site.EnvironmentId == environmentId && w.TableauWorkbookId == tableauEntityId);
            
            // With a hint, only rows created before it, or with no creation timestamp, are
            // considered, so callers get the row that existed at that moment.
            if(timestampUtcHint != null)
                query = query.Where(w => w.CreatedTimestampUtc == null || w.CreatedTimestampUtc < timestampUtcHint);
            
            // Rows with equal timestamps are tie-broken by the highest Id, so the pick is
            // deterministic.
            query = query.OrderByDescending(w => w.CreatedTimestampUtc)
            	.ThenByDescending(w => w.Id);

            return await query.FirstOrDefaultAsync(cancel);
        }

        /// <summary>
        /// Deletes, in batches, the workbooks of all sites that belong to the given environment.
        /// </summary>
        [Trace]
        public async Task BulkDeleteByEnvironmentIdAsync(int environmentId, CancellationToken cancel)
        {
            var quoteHelper = QueryHelper;
            // The subquery limits deletion to workbooks whose site belongs to the environment.
            using (var cmd = CreateBulkCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = quoteHelper.BatchDelete(
                    tableName: $"{nameof(TableauWorkbook)}", count: 1000,
                    $@"
WHERE {quoteHelper.QuoteColumn("SiteId")} IN (
    SELECT {quoteHelper.QuoteColumn("Id")}
    FROM {quoteHelper.QuoteTable($"{nameof(TableauSite)}")}
    WHERE {quoteHelper.QuoteColumn($"{nameof(TableauSite.EnvironmentId)}")} = @envId
)
", nameof(TableauSite.Id)
                );
                cmd.AddParameter("envId", environmentId);
                
                // The same command is rerun until it reports zero affected rows, so each run
                // handles one batch of the size passed to BatchDelete.
                await ExecuteResultCountCommandUntilZeroResultsAsync(cmd, cancel);
            }
        }
        
        public async Task<StubUpsertResult> GetOrCreateStubIdAsync(
            long siteId,
            string contentUrl,
            CancellationToken cancel
        )
        {
            var query = new GetOrCreateTableauWorkbookStubIdQuery(
                QueryHelper,
                siteId,
                contentUrl
            );

            return await ExecuteQueryAsync(query, cancel);
        }

        public async Task<TableauWorkbookListQueryResult> GetSortableWorkbookListAsync(TableauWorkbookListQuery.SearchOptions options, int page, int pageSize, CancellationToken cancel, SortByFieldRequest sortRequest = default)
        {
            var query = new TableauWorkbookListQuery(
                QueryHelper,
                options,
                page,
                pageSize,
                sortRequest
            );

            return await ExecuteQueryAsync(query, cancel);
        }

        /// <summary>
        /// Creates or updates workbook rows for the given workbooks. Inputs whose site LUID has no
        /// site in the environment are dropped by the SQL joins.
        /// </summary>
        public async Task EnsureStubsExistWithTableauIdsAsync(int environmentId,
            IEnumerable<(Guid siteLuid, int tableauId, Guid tableauLuid, string contentUrl)> workbooks,
            CancellationToken cancel)
        {
            await using var cmd = Session.CreateCommand();

            var siteLuids = new List<Guid>();
            var tableauIds = new List<int>();
            var tableauLuids = new List<Guid>();
            var contentUrls = new List<string>();

            // The input is deduplicated twice, keeping the first occurrence, so no site repeats a
            // content URL or a workbook LUID. For example, two entries for site A with content URL
            // "sales" keep only the first. Duplicates could make the ON CONFLICT DO UPDATE touch
            // one row twice in a single statement, which PostgreSQL rejects.
            var newWbs = workbooks.DistinctBy(x => (x.contentUrl, x.siteLuid))
                                  .DistinctBy(x => (x.siteLuid, x.tableauLuid));

            // The four lists are filled in the same order, so unnest can zip them back into rows
            // by position.
            newWbs.ForAll(x =>
            {
                siteLuids.Add(x.siteLuid);
                tableauIds.Add(x.tableauId);
                tableauLuids.Add(x.tableauLuid);
                contentUrls.Add(x.contentUrl);
            });

            // Explicit array types make unnest receive uuid[], integer[] and varchar[] columns
            // that line up with the stored column types.
            cmd.Parameters.Add(new NpgsqlParameter("envId", NpgsqlDbType.Integer)
            {
                Value = environmentId
            });

            cmd.Parameters.Add(new NpgsqlParameter("siteLuids", NpgsqlDbType.Array | NpgsqlDbType.Uuid)
            {
                Value = siteLuids
            });

            cmd.Parameters.Add(new NpgsqlParameter("tableauIds", NpgsqlDbType.Array | NpgsqlDbType.Integer)
            {
                Value = tableauIds
            });

            cmd.Parameters.Add(new NpgsqlParameter("tableauLuids", NpgsqlDbType.Array | NpgsqlDbType.Uuid)
            {
                Value = tableauLuids
            });

            cmd.Parameters.Add(new NpgsqlParameter("contentUrls", NpgsqlDbType.Array | NpgsqlDbType.Varchar)
            {
                Value = contentUrls
            });
            
            // The update CTE first fills the IDs on existing non-deleted rows that have the same
            // site and content URL. The insert then adds the remaining inputs. Because a
            // data-modifying CTE's changes are invisible to the rest of the statement, the insert
            // checks the CTE's RETURNING rows, not the table, to skip workbooks just updated. A
            // conflict on site and LUID updates the ID and content URL and sets IsDeleted to
            // false.
            cmd.CommandText = $@"
with input as (
    select distinct @envId as env_id,
                    x.site_luid,
                    x.tableau_id,
                    x.tableau_luid,
                    x.content_url as content_url,
                    false as is_deleted
    from unnest(@siteLuids, @tableauIds, @tableauLuids, @contentUrls) x(site_luid, tableau_id, tableau_luid, content_url)
),

-- other areas of RMT insert stub workbooks which only have a content URL
-- if content URL matches one of those, then update with the IDs
update_stubs_with_only_content_url as (
    update {QueryHelper.QuoteTable(nameof(TableauWorkbook))} w set
        {QueryHelper.QuoteColumn(nameof(TableauWorkbook.TableauWorkbookId))} = input.tableau_id,
        {QueryHelper.QuoteColumn(nameof(TableauWorkbook.TableauWorkbookLuid))} = input.tableau_luid
    from input
    join {QueryHelper.QuoteTable(nameof(TableauSite))} s
       on input.env_id = {QueryHelper.QuoteColumnWithPrefix("s", nameof(TableauSite.EnvironmentId))}
      and input.site_luid = {QueryHelper.QuoteColumnWithPrefix("s", nameof(TableauSite.TableauSiteLuid))}
    where {QueryHelper.QuoteColumnWithPrefix("w", nameof(TableauWorkbook.SiteId))} = s.""Id""
      and {QueryHelper.QuoteColumnWithPrefix("w", nameof(TableauWorkbook.ContentUrl))} = input.content_url
      and {QueryHelper.QuoteColumnWithPrefix("w", nameof(TableauWorkbook.IsDeleted))} = false
      and input.is_deleted = false
    returning w.*
)

insert into {QueryHelper.QuoteTable(nameof(TableauWorkbook))} ({QueryHelper.QuotedColumnList(nameof(TableauWorkbook.SiteId), nameof(TableauWorkbook.TableauWorkbookId), nameof(TableauWorkbook.TableauWorkbookLuid), nameof(TableauWorkbook.ContentUrl), nameof(TableauWorkbook.IsDeleted))})
select {QueryHelper.QuoteColumnWithPrefix("s", nameof(TableauSite.Id))},
       i.tableau_id,
       i.tableau_luid,
       i.content_url,
       i.is_deleted
from input i
join {QueryHelper.QuoteTable(nameof(TableauSite))} s
   on i.env_id = {QueryHelper.QuoteColumnWithPrefix("s", nameof(TableauSite.EnvironmentId))}
  and i.site_luid = {QueryHelper.QuoteColumnWithPrefix("s", nameof(TableauSite.TableauSiteLuid))}
where not exists (select 1
                    from update_stubs_with_only_content_url
                   where {QueryHelper.QuoteColumn(nameof(TableauWorkbook.SiteId))} = {QueryHelper.QuoteColumnWithPrefix("s", nameof(TableauSite.Id))}
                     and {QueryHelper.QuoteColumn(nameof(TableauWorkbook.TableauWorkbookLuid))} = i.tableau_luid)
on conflict({QueryHelper.QuotedColumnList(nameof(TableauWorkbook.SiteId), nameof(TableauWorkbook.TableauWorkbookLuid))})
do update set
    {QueryHelper.QuoteColumn(nameof(TableauWorkbook.TableauWorkbookId))} = {QueryHelper.QuoteColumnWithPrefix("excluded", nameof(TableauWorkbook.TableauWorkbookId))},
    {QueryHelper.QuoteColumn(nameof(TableauWorkbook.ContentUrl))} = {QueryHelper.QuoteColumnWithPrefix("excluded", nameof(TableauWorkbook.ContentUrl))},
    {QueryHelper.QuoteColumn(nameof(TableauWorkbook.IsDeleted))} = {QueryHelper.QuoteColumnWithPrefix("excluded", nameof(TableauWorkbook.IsDeleted))}
";

            // Runs as a single statement, so the update and the insert share one snapshot.
            await Session.ExecuteNonQueryAsync(cmd, cancel);
        }
    }
}
