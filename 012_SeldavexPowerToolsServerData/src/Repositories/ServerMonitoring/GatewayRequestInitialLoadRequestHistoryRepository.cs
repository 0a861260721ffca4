/*
 * Reads and prunes the stored history of initial-load gateway requests per view, using Entity
 * Framework for counting and ranked raw-SQL reads, and hand-built commands for bulk deletes. Reads
 * rank each view's rows by request start time, newest first. Pruning keeps a fixed number of rows
 * per view. Clearing removes all rows for the given views in batches.
 */
using System.Data;
using Microsoft.EntityFrameworkCore;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Server.Data.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring;

public class GatewayRequestInitialLoadRequestHistoryRepository :
    ManualQueryDbContextRepository<GatewayRequestInitialLoadRequestHistory, long>,
    IGatewayRequestInitialLoadRequestHistoryRepository
{
    private readonly IQueryHelper _queryHelper;

    public GatewayRequestInitialLoadRequestHistoryRepository(IDbContextRepositoryArgs args, IQueryHelper queryHelper) :
        base(args, queryHelper)
    {
        _queryHelper = queryHelper;
    }

    public int CountByViewId(long viewId)
    {
        return BuildQuery().Count(x => x.ViewId == viewId);
    }

    /// <summary>
    /// Get the most recent X number of initial-load requests to history for each view.
    /// </summary>
    public async Task<Dictionary<long, List<GatewayRequestInitialLoadRequestHistory>>>
        GetNewestByViewIdsAsync(
            List<long> viewIds,
            int count,
            CancellationToken cancel)
    {
        Guard.AgainstNullOrEmpty(viewIds, nameof(viewIds));

        // Builds one FromSqlRaw placeholder per id, so the ids go in as parameters; for three ids
        // this gives "{0},{1},{2}".
        string viewIdParameters = string.Join(",", Enumerable.Range(0, viewIds.Count).Select(i => "{" + i + "}"));



        // RANK gives tied timestamps the same rank, so a view can return more than count rows.
        // Views with no history are absent from the dictionary. The non-null assertion on ViewId
        // holds because the IN filter excludes null.
        return (await DbSet.FromSqlRaw($@"
            SELECT ""Id"", ""GatewayRequestId"", ""ViewId"", ""Duration"", ""InsertedAtUtc"", ""GatewayRequestStartTimestampUtc""
            FROM (
                     SELECT *,
                            RANK()
                            OVER ( PARTITION BY his.""{nameof(GatewayRequestInitialLoadRequestHistory.ViewId)}"" ORDER BY his.""{nameof(GatewayRequestInitialLoadRequestHistory.GatewayRequestStartTimestampUtc)}"" DESC) AS view_rank
                     FROM {nameof(GatewayRequestInitialLoadRequestHistory)} his
                     WHERE his.""{nameof(GatewayRequestInitialLoadRequestHistory.ViewId)}"" IN ({viewIdParameters})
                 ) rank_filter
            WHERE view_rank <= {count}
            ", viewIds.Cast<object>().ToArray()).ToListAsync(cancel))
            .GroupBy(x => x.ViewId!.Value)
            .ToDictionary(x => x.Key, x => x.ToList());
    }

    public async Task<int> BulkDeleteKeepingNewestAsync(int commandTimeoutSeconds, int countToKeep, CancellationToken cancellationToken)
    {
        using var cmd = Session.CreateCommand();
        cmd.CommandType = CommandType.Text;
        cmd.CommandTimeout = commandTimeoutSeconds;
        // Unlike RANK, row_number numbers ties apart, so each ViewId keeps at most countToKeep
        // rows. Rows with a null ViewId form one partition. With countToKeep = 5 and 8 rows for a
        // view, rows 6 to 8, the oldest, are deleted.
        cmd.CommandText = $@"
DELETE
FROM gatewayrequestinitialloadrequesthistory
WHERE ""Id"" IN (
    SELECT ""Id""
    FROM (SELECT ""Id"",
                 ""GatewayRequestStartTimestampUtc"",
                 row_number() OVER (PARTITION BY ""ViewId"" ORDER BY ""GatewayRequestStartTimestampUtc"" DESC) AS rownum,
                 ""ViewId""
          FROM gatewayrequestinitialloadrequesthistory) AS t
    WHERE rownum > {countToKeep})
    ;
";
        // Returns the number of rows the DELETE removed.
        return await Session.ExecuteResultCountCommandAsync(cmd, cancellationToken);
    }

    /// <summary>
    /// Delete all GatewayRequestInitialLoadRequestHistory for a list of ViewIds.
    /// </summary>
    public async Task<int> DeleteAllHistoryForViewsByIdsAsync(List<long> ids, CancellationToken cancel)
    {
        var helper = QueryHelper;

        using var cmd = CreateBulkCommand();
        cmd.CommandType = CommandType.Text;
        // Matches the view ids against the array parameter with ANY, so the SQL text stays the
        // same for any list length. Rows are deleted in batches of 10000, keyed on Id.
        cmd.CommandText = helper.BatchDelete(
            nameof(GatewayRequestInitialLoadRequestHistory),
            10000,
            $@"
WHERE {helper.QuoteColumn(nameof(GatewayRequestInitialLoadRequestHistory.ViewId))} = ANY (@ids_to_delete)
",
            nameof(GatewayRequestInitialLoadRequestHistory.Id));

        cmd.AddParameter("ids_to_delete", ids.ToArray());
        
        return await ExecuteResultCountCommandUntilZeroResultsAsync(cmd, cancel: cancel);
    }
}
