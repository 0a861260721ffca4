/*
 * Reads and writes data source rows through both EF queries and hand-built PostgreSQL commands.
 * GetLatestByTableauEntityIdAsync picks one row for a Tableau id, optionally bounded by a
 * timestamp. BulkDeleteByEnvironmentIdAsync removes an environment's rows in repeated batches.
 * GetOrCreateStubIdAsync and EnsureStubsExistWithTableauIdsAsync create or complete rows. The
 * second does this in one upsert statement: it first writes ids into rows known only by content
 * URL, then inserts or updates the rest.
 */
using Microsoft.EntityFrameworkCore;
using Npgsql;
using System.Data;
using System.Data.Common;
using Seldavex.PowerTools.Linq;
using Seldavex.PowerTools.Server.Data.Models;
namespace Seldavex.PowerTools.Server.Data.Repositories;

public class TableauDataSourceRepository : ManualQueryDbContextRepository<TableauDataSource, long>, ITableauDataSourceRepository
{
    public TableauDataSourceRepository(Seldavex.PowerTools.Data.EntityFramework.IDbContextRepositoryArgs args, IQueryHelper queryHelper)
        : base(args, queryHelper)
    {
    }

    /// <summary>
    /// Returns the row with the greatest CreatedTimestampUtc, with ties broken by the highest Id,
    /// or null if the site environment and Tableau id match nothing.
    /// </summary>
    public async Task<TableauDataSource?> GetLatestByTableauEntityIdAsync(int environmentId, int tableauEntityId, CancellationToken cancel, DateTime? timestampUtcHint = null)
    {
        var query = BuildQuery(q => q.Include(ds => ds.TableauSite))
                           .Where(ds => ds.TableauSite.EnvironmentId == environmentId &&
                                        ds.TableauDataSourceId == tableauEntityId);

        // Rows with a null CreatedTimestampUtc pass the filter whatever the hint is.
        if (timestampUtcHint.HasValue)
        {
            //Get latest one excluding anything exactly after the timestamp
            //i.e. timestamp is 12:15:00.000
            //We get all records stamped at 12:00:00.000, or 12:10:00.000, but not 12:15:00.000
            query = query.Where(ds => ds.CreatedTimestampUtc == null || ds.CreatedTimestampUtc < timestampUtcHint);
        }

        query = query.OrderByDescending(ds => ds.CreatedTimestampUtc)
                     .ThenByDescending(ds => ds.Id);

        return await query.FirstOrDefaultAsync(cancel);
    }

    [NewRelic.Api.Agent.Trace]
    public async Task BulkDeleteByEnvironmentIdAsync(int environmentId, CancellationToken cancel)
    {
        var q = QueryHelper;

        using var cmd = CreateBulkCommand();

        cmd.CommandType = CommandType.Text;
        // BatchDelete builds the delete from the table name, 1000 and this WHERE clause. The
        // clause limits rows to those whose site belongs to the environment bound as @envId.
        cmd.CommandText = q.BatchDelete("TableauDataSource", 1000,
$@"
WHERE {q.QuoteColumn("TableauSiteId")} IN (
    SELECT {q.QuoteColumn(nameof(TableauSite.Id))}
    FROM {q.QuoteTable("TableauSite")}
    WHERE {q.QuoteColumn(nameof(TableauSite.EnvironmentId))} = @envId
)
");

        cmd.AddParameter("envId", environmentId);

        // Reruns the same batched command until a run reports zero results, so no single statement
        // has to remove every row.
        await ExecuteResultCountCommandUntilZeroResultsAsync(cmd, cancel);
    }

    /// <summary>
    /// Synchronous; each eagerLoading function is passed to BuildQuery before the site filter.
    /// </summary>
    public IList<TableauDataSource> GetBySite(long siteId, params Func<IQueryable<TableauDataSource>, IQueryable<TableauDataSource>>[] eagerLoading)
    {
        return BuildQuery(eagerLoading)
            .Where(x => x.TableauSiteId == siteId)
            .ToList();
    }

    /// <summary>
    /// The lookup-or-insert happens inside the dedicated query object, whose result carries the
    /// stub outcome.
    /// </summary>
    public async Task<StubUpsertResult> GetOrCreateStubIdAsync(long siteId, string contentUrl, CancellationToken cancel)
    {
        var cmd = new GetOrCreateTableauDataSourceStubIdQuery(QueryHelper, siteId, contentUrl);

        return await Session.ExecuteQueryAsync(cmd, cancel);
    }

    /// <summary>
    /// Upserts every given data source in one round trip. Rows are matched by site LUID within the
    /// environment, then by content URL or by site and data source LUID.
    /// </summary>
    public async Task EnsureStubsExistWithTableauIdsAsync(
        int environmentId,
        IEnumerable<(Guid siteLuid, int tableauId, Guid tableauLuid, string contentUrl)> dataSources,
        CancellationToken cancel)
    {
        await using var cmd = Session.CreateCommand();

        // Four parallel lists are filled in lockstep, so index i in each belongs to one input
        // tuple; unnest in the SQL zips them back into rows.
        var siteLuids = new List<Guid>();
        var tableauIds = new List<int>();
        var tableauLuids = new List<Guid>();
        var contentUrls = new List<string>();

        dataSources.ForAll(x =>
        {
            siteLuids.Add(x.siteLuid);
            tableauIds.Add(x.tableauId);
            tableauLuids.Add(x.tableauLuid);
            contentUrls.Add(x.contentUrl);
        });

        // Explicit array types let PostgreSQL unnest the lists; the two Uuid arrays, the Integer
        // array and the Varchar array must line up with the unnest column order.
        cmd.Parameters.Add(new NpgsqlParameter("envId", NpgsqlTypes.NpgsqlDbType.Integer) { Value = environmentId });
        cmd.Parameters.Add(new NpgsqlParameter("siteLuids", NpgsqlTypes.NpgsqlDbType.Uuid | NpgsqlTypes.NpgsqlDbType.Array) { Value = siteLuids });
        cmd.Parameters.Add(new NpgsqlParameter("tableauIds", NpgsqlTypes.NpgsqlDbType.Integer | NpgsqlTypes.NpgsqlDbType.Array) { Value = tableauIds });
        cmd.Parameters.Add(new NpgsqlParameter("tableauLuids", NpgsqlTypes.NpgsqlDbType.Uuid | NpgsqlTypes.NpgsqlDbType.Array) { Value = tableauLuids });
        cmd.Parameters.Add(new NpgsqlParameter("contentUrls", NpgsqlTypes.NpgsqlDbType.Varchar | NpgsqlTypes.NpgsqlDbType.Array) { Value = contentUrls });

        // The input CTE lowercases content_url, and distinct removes repeated tuples. The update
        // CTE gives existing non-deleted rows at the same site, with the same URL ignoring case,
        // the incoming Tableau id and LUID. The insert skips inputs just handled by that update,
        // and the join drops inputs whose site LUID has no site in the environment. A row already
        // holding the same site and LUID instead gets its id and URL overwritten and IsDeleted set
        // false. Example: input (siteA, 42, L1, "Sales") with a row at siteA whose ContentUrl is
        // "sales" updates that row to 42 and L1 and inserts nothing.
        cmd.CommandText =
$@"
with input as (
    select distinct @envId as env_id,
                    x.site_luid,
                    x.tableau_id,
                    x.tableau_luid,
                    lower(x.content_url) as content_url,
                    false as is_deleted
    from unnest(@siteLuids, @tableauIds, @tableauLuids, @contentUrls) x(site_luid, tableau_id, tableau_luid, content_url)
),

-- other areas of RMT insert stub datasources which only have a content URL
-- if content URL matches one of those, then update with the IDs
update_stubs_with_only_content_url as (
    update {QueryHelper.QuoteTable("TableauDataSource")} d set
        {QueryHelper.QuoteColumn(nameof(TableauDataSource.TableauDataSourceId))} = input.tableau_id,
        {QueryHelper.QuoteColumn(nameof(TableauDataSource.TableauDataSourceLuid))} = input.tableau_luid
    from input
    join {QueryHelper.QuoteTable("TableauSite")} s
       on input.env_id = {QueryHelper.QuoteColumnWithPrefix("s", nameof(TableauSite.EnvironmentId))}
      and input.site_luid = {QueryHelper.QuoteColumnWithPrefix("s", nameof(TableauSite.TableauSiteLuid))}
    where {QueryHelper.QuoteColumnWithPrefix("d", "TableauSiteId")} = s.""{nameof(TableauSite.Id)}""
      and lower({QueryHelper.QuoteColumnWithPrefix("d", "ContentUrl")}) = input.content_url
      and {QueryHelper.QuoteColumnWithPrefix("d", "IsDeleted")} = false
      and input.is_deleted = false
    returning d.*
)

insert into {QueryHelper.QuoteTable("TableauDataSource")} ({QueryHelper.QuotedColumnList(new[] { "TableauSiteId", "TableauDataSourceId", "TableauDataSourceLuid", "ContentUrl", "IsDeleted" })})
select {QueryHelper.QuoteColumnWithPrefix("s", nameof(Seldavex.PowerTools.Data.IIdentifiable<int>.Id))},
       i.tableau_id,
       i.tableau_luid,
       i.content_url,
       i.is_deleted
from input i
join {QueryHelper.QuoteTable("TableauSite")} s
   on i.env_id = {QueryHelper.QuoteColumnWithPrefix("s", nameof(TableauSite.EnvironmentId))}
  and i.site_luid = {QueryHelper.QuoteColumnWithPrefix("s", nameof(TableauSite.TableauSiteLuid))}
where not exists (select 1
                    from update_stubs_with_only_content_url
                   where {QueryHelper.QuoteColumn("TableauSiteId")} = {QueryHelper.QuoteColumnWithPrefix("s", nameof(Seldavex.PowerTools.Data.IIdentifiable<int>.Id))}
                     and {QueryHelper.QuoteColumn("TableauDataSourceLuid")} = i.tableau_luid)
on conflict({QueryHelper.QuotedColumnList(new[] { "TableauSiteId", "TableauDataSourceLuid" })})
do update set
    {QueryHelper.QuoteColumn("TableauDataSourceId")} = {QueryHelper.QuoteColumnWithPrefix("excluded", "TableauDataSourceId")},
    {QueryHelper.QuoteColumn("ContentUrl")} = {QueryHelper.QuoteColumnWithPrefix("excluded", "ContentUrl")},
    {QueryHelper.QuoteColumn("IsDeleted")} = {QueryHelper.QuoteColumnWithPrefix("excluded", "IsDeleted")}
";

        // The statement returns no rows; callers get only completion.
        await Session.ExecuteNonQueryAsync(cmd, cancel);
    }
}
