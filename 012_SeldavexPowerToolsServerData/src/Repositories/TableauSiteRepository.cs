/*
 * Reads and writes Tableau site rows, mixing Entity Framework LINQ over BuildQuery, raw SQL run
 * through Context.Database or Session commands, and query objects run by ExecuteQueryAsync or
 * Session.ExecuteQueryAsync. Writes soft-delete everything under one site, delete an environment's
 * sites in batches, and reconcile site rows with a set of Tableau IDs, LUIDs and content URLs in
 * one PostgreSQL statement. Reads return the newest row for a Tableau site ID, an environment's
 * rows, a paged sortable list and labelled filter-list entries.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using NewRelic.Api.Agent;
using Npgsql;
using NpgsqlTypes;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Globalization;
using Seldavex.PowerTools.Linq;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring;
namespace Seldavex.PowerTools.Server.Data.Repositories
{
    public class TableauSiteRepository : ManualQueryDbContextRepository<TableauSite, long>, ITableauSiteRepository
    {
        public TableauSiteRepository(IDbContextRepositoryArgs args, IQueryHelper queryHelper) : base(args, queryHelper) { }

        /// <summary>
        /// Four separate statements set IsDeleted on the site's containers, data sources, workbooks
        /// and views. Each interpolated siteId becomes a SQL parameter, not literal text. Rows are
        /// only flagged, and the site row itself is left alone.
        /// </summary>
        public async Task MarkAllSiteGraphContentAsDeletedAsync(long siteId, CancellationToken cancel)
        {
            // work our way down the graph since container references itself
            await Context.Database.ExecuteSqlInterpolatedAsync($"UPDATE tableaucontainer SET \"IsDeleted\" = true WHERE \"SiteId\" = {siteId}", cancel);
            await Context.Database.ExecuteSqlInterpolatedAsync($"UPDATE tableaudatasource SET \"IsDeleted\" = true WHERE \"TableauSiteId\" = {siteId}", cancel);
            await Context.Database.ExecuteSqlInterpolatedAsync($"UPDATE tableauworkbook SET \"IsDeleted\" = true WHERE \"SiteId\" = {siteId}", cancel);
            // Views are matched through their workbook's SiteId. Because the workbook update above
            // only flips IsDeleted, the subquery still finds those workbooks.
            await Context.Database.ExecuteSqlInterpolatedAsync($"UPDATE tableauview SET \"IsDeleted\" = true WHERE \"WorkbookId\" IN (SELECT \"Id\" FROM tableauworkbook WHERE \"SiteId\" = {siteId})", cancel);
        }

        /// <summary>
        /// Several rows in an environment can share one Tableau site ID, and the highest Id wins:
        /// rows with Id 5 and 9 yield 9. Deleted rows are not excluded, and null comes back when
        /// nothing matches.
        /// </summary>
        public Task<TableauSite> GetLatestByTableauEntityIdAsync(int environmentId, int tableauEntityId, CancellationToken cancel)
        {
            var x = BuildQuery()
                .Where(s => s.EnvironmentId == environmentId && s.TableauSiteId == tableauEntityId)
                .OrderByDescending(s => s.Id);

            return x.FirstOrDefaultAsync(cancel);
        }

        public IList<TableauSite> GetByEnvironment(int environmentId)
        {
            return BuildQuery().Where(x => x.EnvironmentId == environmentId).ToList();
        }

        public async Task<TableauSiteListViewQueryResult> GetSortableSiteListAsync(int environmentId, string siteName, int page, int pageSize, CancellationToken cancel, SortByFieldRequest sortRequest = default(SortByFieldRequest))
        {
            var q = new TableauSiteListViewQuery(QueryHelper, environmentId, siteName, page, pageSize, sortRequest);

            return await ExecuteQueryAsync(q, cancel);
        }

        /// <summary>
        /// Only Id, Name and ContentUrl are selected in SQL, and the label fallback runs in memory
        /// after ToList. The label is Name when it is set, else ContentUrl, but a ContentUrl equal
        /// to DefaultSiteContentUrl shows DefaultSiteName.
        /// </summary>
        public IList<FilterListItem> GetFilterListItemsByEnvironment(int environmentId)
        {
            var l = BuildQuery().Where(x => x.EnvironmentId == environmentId).Where(x => !x.IsDeleted).OrderBy(x => x.Name)
                .Select(x => new { x.Id, x.Name, x.ContentUrl })
                .ToList();
            return l.Select(x => new FilterListItem(
                x.Name ?? (x.ContentUrl != TableauSite.DefaultSiteContentUrl ? x.ContentUrl : TableauSite.DefaultSiteName),
                x.Id.ToString(PTCulture.Default)
                )
            ).ToList();
        }

        [Trace]
        public async Task BulkDeleteByEnvironmentIdAsync(int environmentId, CancellationToken cancel)
        {
            IQueryHelper h = QueryHelper;

            using (var cmd = CreateBulkCommand())
            {
                cmd.CommandType = CommandType.Text;
                // BatchDelete builds a delete of at most 1000 TableauSite rows of the environment,
                // picked by Id. The same command is then rerun, so a large environment is cleared
                // in chunks.
                cmd.CommandText = h.BatchDelete("TableauSite", 1000, $@"
WHERE {h.QuoteColumn("EnvironmentId")} = @envId
", "Id");
                cmd.AddParameter("envId", environmentId);

                // delete in batches until 0 returned
                await ExecuteResultCountCommandUntilZeroResultsAsync(cmd, cancel);
            }
        }

        public async Task<StubUpsertResult> GetOrCreateStubIdAsync(int environmentId, string contentUrl, CancellationToken cancel)
        {
            var q = new GetOrCreateTableauSiteStubIdQuery(QueryHelper, environmentId, contentUrl);

            return await Session.ExecuteQueryAsync(q, cancel);
        }

        /// <summary>
        /// An empty sequence gives empty arrays, unnest yields no rows, and nothing changes. Take
        /// the tuple (42, L, "Sales"). If a live row in the environment has content URL "sales" in
        /// any case, it gets TableauSiteId 42 and LUID L, and no insert follows. Otherwise a row
        /// with the same environment and LUID gets ID 42, content URL "sales" and IsDeleted false.
        /// Otherwise a new row is inserted.
        /// </summary>
        public async Task EnsureStubsExistWithTableauIdsAsync(int environmentId, IEnumerable<(int tableauId, Guid tableauLuid, string contentUrl)> sites, CancellationToken cancel)
        {
            await using (var cmd = Session.CreateCommand())
            {
                var tableauIds = new List<int>();
                var tableauLuids = new List<Guid>();
                var contentUrls = new List<string>();
                // The tuples are split into three parallel lists, one per array parameter. unnest
                // zips them back by position, so index i of each list must belong to the same
                // site.
                sites.ForAll(x =>
                {
                    tableauIds.Add(x.tableauId);
                    tableauLuids.Add(x.tableauLuid);
                    contentUrls.Add(x.contentUrl);
                });

                cmd.Parameters.Add(new NpgsqlParameter("envId", NpgsqlDbType.Integer) { Value = environmentId });
                cmd.Parameters.Add(new NpgsqlParameter("tableauIds", NpgsqlDbType.Array | NpgsqlDbType.Integer) { Value = tableauIds });
                cmd.Parameters.Add(new NpgsqlParameter("tableauLuids", NpgsqlDbType.Array | NpgsqlDbType.Uuid) { Value = tableauLuids });
                cmd.Parameters.Add(new NpgsqlParameter("contentUrls", NpgsqlDbType.Array | NpgsqlDbType.Varchar) { Value = contentUrls });

                // The input CTE drops duplicate tuples and lowercases content URLs, so both the
                // compared and the stored URLs are lowercase. ON CONFLICT needs a unique index or
                // constraint on EnvironmentId and TableauSiteLuid.
                cmd.CommandText = $@"
with input as (
    select distinct @envId as env_id,
                    x.tableau_id,
                    x.tableau_luid,
                    lower(x.content_url) as content_url,
                    false as is_deleted
    from unnest(@tableauIds, @tableauLuids, @contentUrls) x(tableau_id, tableau_luid, content_url)
),

-- other areas of RMT insert stub sites which only have a content URL
-- if content URL matches one of those, then update with the IDs
update_stubs_with_only_content_url as (
    update {QueryHelper.QuoteTable("TableauSite")} s set
        {QueryHelper.QuoteColumn("TableauSiteId")} = input.tableau_id,
        {QueryHelper.QuoteColumn("TableauSiteLuid")} = input.tableau_luid
    from input
    where {QueryHelper.QuoteColumnWithPrefix("s", "EnvironmentId")} = input.env_id
      and lower({QueryHelper.QuoteColumnWithPrefix("s", "ContentUrl")}) = input.content_url
      and {QueryHelper.QuoteColumnWithPrefix("s", "IsDeleted")} = false
      and input.is_deleted = false
    returning s.*
)

insert into {QueryHelper.QuoteTable("TableauSite")} ({QueryHelper.QuotedColumnList(new string[] { TableauSite.EnvironmentIdColumnName, TableauSite.TableauSiteIdColumnName, TableauSite.TableauSiteLuidColumnName, TableauSite.ContentUrlColumnName, TableauSite.IsDeletedColumnName } )})
select env_id, tableau_id, tableau_luid, content_url, is_deleted
from input
where not exists (select 1
                    from update_stubs_with_only_content_url
                   where {QueryHelper.QuoteColumn("EnvironmentId")} = input.env_id
                     and {QueryHelper.QuoteColumn("TableauSiteLuid")} = input.tableau_luid)
on conflict({QueryHelper.QuotedColumnList( TableauSite.EnvironmentIdColumnName, TableauSite.TableauSiteLuidColumnName)})
do update set
    {QueryHelper.QuoteColumn(TableauSite.TableauSiteIdColumnName)} = {QueryHelper.QuoteColumnWithPrefix("excluded", TableauSite.TableauSiteIdColumnName)},
    {QueryHelper.QuoteColumn(TableauSite.ContentUrlColumnName)} = {QueryHelper.QuoteColumnWithPrefix("excluded", TableauSite.ContentUrlColumnName)},
    {QueryHelper.QuoteColumn(TableauSite.IsDeletedColumnName)} = {QueryHelper.QuoteColumnWithPrefix("excluded", TableauSite.IsDeletedColumnName)}
";

                await Session.ExecuteNonQueryAsync(cmd, cancel);
            }
        }

        public Task LoadRmtSiteIdMapAsync(int environmentId, IList<TableauSiteIdToRmtSiteIdMapItem> items, CancellationToken cancel)
        {
            var q = new TableauSiteIdToRmtSiteIdLookupQuery(QueryHelper, environmentId, items);

            return ExecuteQueryAsync(q, cancel);
        }
    }
}
