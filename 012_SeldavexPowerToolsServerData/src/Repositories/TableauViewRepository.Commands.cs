/*
 * Holds the command and read methods for Tableau view rows. Deletion removes every view whose
 * workbook's site belongs to an environment. Aggregate updates add signed deltas to
 * `TableauViewSummary` counters, in batches of 500 updates. Each batch runs as one SQL command
 * that first locks the target view rows in ascending Id order and then issues one `UPDATE` per
 * delta. The reads filter views by environment, site, workbook or Id, and all of them go through
 * `BuildQuery`. Every method takes SQL quoting from the shared `QueryHelper`.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

using Microsoft.EntityFrameworkCore;

using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Data.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories;

public partial class TableauViewRepository
{
    [NewRelic.Api.Agent.Trace]
    public async Task BulkDeleteByEnvironmentIdAsync(int environmentId, CancellationToken cancel)
    {
        var queryHelper = QueryHelper;
        using (var cmd = this.CreateBulkCommand())
        {
            cmd.CommandType = CommandType.Text;
            // The subquery finds views through workbook → site → `EnvironmentId`, because a view
            // row carries only `WorkbookId`. The 1000 is the batch size passed to `BatchDelete`,
            // and the resulting text is run repeatedly by
            // `ExecuteResultCountCommandUntilZeroResultsAsync`.
            cmd.CommandText = queryHelper.BatchDelete("TableauView", 1000, $@"
WHERE {queryHelper.QuoteColumn("WorkbookId")} IN (
    SELECT {queryHelper.QuoteColumnWithPrefix("w", "Id")}
    FROM {queryHelper.QuoteTable("TableauWorkbook")} as w
    JOIN {queryHelper.QuoteTable("TableauSite")} as s on {queryHelper.QuoteColumnWithPrefix("w", "SiteId")} = {queryHelper.QuoteColumnWithPrefix("s", "Id")}
    WHERE {queryHelper.QuoteColumnWithPrefix("s", "EnvironmentId")} = @envId
)
");
            // The environment id is bound as `@envId` and never interpolated into the SQL text.
            cmd.AddParameter("envId", environmentId);
            await this.ExecuteResultCountCommandUntilZeroResultsAsync(cmd, cancel);
        }
    }

    public async Task<StubUpsertResult> GetOrCreateStubIdAsync(
        long workbookId, string contentUrl, CancellationToken cancel)
    {
        // The lookup-or-insert logic and its SQL belong to the query object. Here the query runs
        // on `Session` rather than through the repository's own `ExecuteQueryAsync`.
        var query = new GetOrCreateTableauViewStubIdQuery(
            QueryHelper,
            workbookId,
            contentUrl);

        return await this.Session.ExecuteQueryAsync(query, cancel);
    }

    public IList<FilterListItem> GetFilterListItemsByView(IEnumerable<long> viewIds)
    {
        Guard.AgainstNull(viewIds, nameof(viewIds));
        // Empty input returns an empty list without a database call. Null input has already thrown
        // in the guard.
        if (!viewIds.Any())
        {
            return new List<FilterListItem>();
        }

        IEnumerable<long> uniqueIds = viewIds.Distinct();
        // The label and the sort key both fall back to `ContentUrlViewSegment` when `Name` is
        // null. The view Id becomes the string value of each item.
        return this.BuildQuery()
            .Where(x => uniqueIds.Contains(x.Id))
            .OrderBy(x => x.Name ?? x.ContentUrlViewSegment)
            .Select(x => new FilterListItem(x.Name ?? x.ContentUrlViewSegment, x.Id.ToString()))
            .ToList();
    }

    public async Task<TableauViewListQueryResult> GetSortableViewListAsync(
        TableauViewListQuery.SearchOptions options,
        int page,
        int pageSize,
        CancellationToken cancel,
        SortByFieldRequest sortRequest = default(SortByFieldRequest))
    {
        var query = new TableauViewListQuery(
            QueryHelper,
            options,
            page,
            pageSize,
            sortRequest);

        return await this.ExecuteQueryAsync(query, cancel);
    }

    public async Task<int> UpdateRequestAggregationAsync(
        IEnumerable<ViewRequestAggregationUpdate> updates, CancellationToken cancel)
    {
        Guard.AgainstNull(updates, nameof(updates));
        // The input is materialized once, so the filter and the batching below do not re-enumerate
        // the caller's sequence.
        updates = updates.ToList();

        var count = 0;
        // An update whose count change is 0 and whose duration change is the default changes
        // nothing, so it is dropped before any SQL is built.
        updates = updates.Where(u => u.RequestCountChange != 0
                                     || u.RequestDurationChange != default);
        if (!updates.Any())
        {
            // no updates needed
            return count;
        }

        var qh = this.QueryHelper;

        await updates.BatchAsync(500, async batch =>
        {
            // The execution strategy can rerun this lambda. Because the command and its SQL text
            // are created inside it, each attempt starts fresh.
            await this.Context.Database.CreateExecutionStrategy().ExecuteAsync(async () =>
            {
                using (var cmd = this.Session.CreateCommand())
                {
                    StringBuilder sb = new StringBuilder();
                    // The lock statement comes before the updates in the same command. Rows are
                    // locked in ascending Id order, so concurrent batches touching the same views
                    // acquire their locks in the same order.
                    sb.Append(BuildRequestAggregationLockStatement(batch.Select(x => x.ViewId)));
                    int i = 0;

                    foreach (var update in batch)
                    {
                        // The index starts at 1 for each batch's new command. This keeps the
                        // parameter names `viewId_1` … `viewId_500` unique within one command.
                        i++;

                        cmd.AddParameter($"viewId_{i}", update.ViewId);
                        cmd.AddParameter($"requestCountChange_{i}", update.RequestCountChange);
                        cmd.AddParameter($"requestDurationChange_{i}", update.RequestDurationChange);

                        sb.AppendLine(SetBC(i));
                    }

                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sb.ToString();
                    cancel.ThrowIfCancellationRequested();

                    // The result is the affected-row total that `ExecuteResultCountCommandAsync`
                    // reports for the whole multi-statement batch, summed across batches.
                    count += await this.Session.ExecuteResultCountCommandAsync(cmd, cancel);
                }
            });
        }, cancel);

        return count;

        // `coalesce` treats a NULL counter as 0, and `greatest(..., 0)` floors the result. For
        // example, `RequestCount` 3 with a change of -5 gives `greatest(-2, 0)` = 0.
        string SetBC(Int32 index)
        {
            return $@"
UPDATE {qh.QuoteTable("TableauViewSummary")}
SET {qh.QuoteColumn("RequestCount")} = greatest(coalesce({qh.QuoteColumn("RequestCount")}, 0) + @requestCountChange_{index}, 0),
    {qh.QuoteColumn("RequestDurationSum")} = greatest(coalesce({qh.QuoteColumn("RequestDurationSum")}, 0) + @requestDurationChange_{index}, 0)
WHERE {qh.QuoteColumnWithPrefix("TableauViewSummary", "Id")} = @viewId_{index};";
        }
    }

    public async Task<int> UpdateQueryAggregationAsync(
        IEnumerable<ViewQueryAggregationUpdate> updates, CancellationToken cancel)
    {
        Guard.AgainstNull(updates, nameof(updates));
        updates = updates.ToList();

        var count = 0;
        updates = updates.Where(u => u.QueryCountChange != 0
                                     || u.QueryDurationChange != default);
        if (!updates.Any())
        {
            // no updates needed
            return count;
        }

        var qh = this.QueryHelper;

        // Unlike the request variant, each batch runs without an execution strategy wrapper.
        await updates.BatchAsync(500, async batch =>
        {
            using (var cmd = this.Session.CreateCommand())
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(BuildQueryAggregationLockStatement(batch.Select(x => x.ViewId)));
                int i = 0;

                foreach (var update in batch)
                {
                    i++;
                    cmd.AddParameter($"viewId_{i}", update.ViewId);
                    cmd.AddParameter($"countChange_{i}", update.QueryCountChange);
                    cmd.AddParameter($"durationChange_{i}", update.QueryDurationChange);

                    sb.AppendLine(SetBC(i));
                }

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = sb.ToString();
                cancel.ThrowIfCancellationRequested();

                count += await this.Session.ExecuteResultCountCommandAsync(cmd, cancel);
            }
        }, cancel);

        return count;

        // There is no `greatest` floor here. `QueryExecutionCount` 3 with a change of -5 is stored
        // as -2.
        string SetBC(Int32 index)
        {
            return $@"
UPDATE {qh.QuoteTable("TableauViewSummary")}
SET {qh.QuoteColumn("QueryExecutionCount")} = coalesce({qh.QuoteColumn("QueryExecutionCount")}, 0) + @countChange_{index},
    {qh.QuoteColumn("QueryExecutionDurationSum")} = coalesce({qh.QuoteColumn("QueryExecutionDurationSum")}, 0) + @durationChange_{index}
WHERE {qh.QuoteColumnWithPrefix("TableauViewSummary", "Id")} = @viewId_{index};";
        }
    }

    public Task<List<Models.TableauView>> GetSlowestAsync(
        int environmentId, int maxCount, long? tableauSiteId, long? tableauWorkbookId)
    {
        // Only views that have a summary and belong to the environment are considered. The site
        // and workbook filters below narrow this set further when they are given.
        var query = this.BuildQuery(x => x.Include(y => y.Summary))
            .Where(x => x.Summary != null)
            .Where(x => x.Workbook.Site.EnvironmentId == environmentId);

        if (tableauSiteId.HasValue)
        {
            query = query.Where(x => x.Workbook.SiteId == tableauSiteId.Value);
        }

        if (tableauWorkbookId.HasValue)
        {
            query = query.Where(x => x.WorkbookId == tableauWorkbookId);
        }

        // Ordering uses `RequestDurationSum / RequestCount`, computed in the query rather than
        // read from the stored average. The stored average only has to be positive for a row to be
        // included.
        query = query.Where(x => x.Summary.RequestDurationAverage > 0)
            .OrderByDescending(x => x.Summary.RequestDurationSum / (decimal)x.Summary.RequestCount)
            .Take(maxCount);

        return query.ToListAsync();
    }

    public Task<List<long>> GetWorkbookIdsAsync(IEnumerable<long> viewIds)
    {
        Guard.AgainstNull(viewIds, nameof(viewIds));
        // One `WorkbookId` is returned per matching view, so several views of the same workbook
        // give repeated ids. Ids with no matching view contribute nothing.
        return this.BuildQuery()
            .Where(v => viewIds.Contains(v.Id))
            .Select(v => v.WorkbookId)
            .ToListAsync();
    }

    public Task<List<Models.TableauView>> GetAllByEnvironmentId(int envId, CancellationToken cancel)
    {
        return this.BuildQuery()
            .Where(x => x.Workbook.Site.EnvironmentId == envId)
            .Where(x => x.IsDeleted != true)
            .ToListAsync(cancel);
    }

    internal static string BuildRequestAggregationLockStatement(IEnumerable<long> ids)
    {
        var values = string.Join(",", ids);
        // The ids are long values joined into the SQL as literals. `FOR NO KEY UPDATE` locks the
        // selected rows until the surrounding transaction ends, and `select from` returns no
        // columns.
        return "select from tableauview where \"Id\" in (" + values + ") order by \"Id\" for no key update;";
    }

    internal static string BuildQueryAggregationLockStatement(IEnumerable<long> ids)
    {
        var values = string.Join(",", ids);
        // Produces the same statement text as `BuildRequestAggregationLockStatement`.
        return "select from tableauview where \"Id\" in (" + values + ") order by \"Id\" for no key update;";
    }
}
