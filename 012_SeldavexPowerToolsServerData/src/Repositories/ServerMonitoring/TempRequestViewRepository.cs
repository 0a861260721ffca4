/*
 * Stages request-to-view rows in the TempRequestView table and uses them to fill in view ids.
 * Upserts add staging rows through a query factory. One batched pass resolves each staging row's
 * TableauViewId from the view, workbook and site tables. A second pass copies resolved ids onto
 * matching GatewayRequest rows and deletes the staging rows it used. Both passes walk ids downward
 * in batches of 500; each batch is one SQL script over two table variables that returns the
 * batch's row count and smallest id as a TempUpdateBatchResult. The gateway pass only picks
 * staging rows whose TableauViewId is already set, which the first pass supplies. Both delete
 * methods clear rows flagged IsUsed before their own batched delete.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;
using Seldavex.PowerTools.Data;
using System;
using Seldavex.PowerTools.Server.Common;
using System.Linq;
using Seldavex.PowerTools.Server.Data.Queries;
using Npgsql;
using NewRelic.Api.Agent;
using Seldavex.PowerTools.Server.Data.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    public class TempRequestViewRepository : ManualQueryDbContextRepository<TempRequestView, long>,
        ITempRequestViewRepository
    {
        /// <summary>
        /// Builds the upsert query; only UpsertAsync uses it.
        /// </summary>
        private readonly IQueryFactory _queryFactory;
        
        public TempRequestViewRepository(IDbContextRepositoryArgs args, IQueryHelper queryHelper, IQueryFactory queryFactory) : base(args, queryHelper)
        {
            _queryFactory = queryFactory;
        }
        
        /// <summary>
        /// A null sequence throws through Guard, and an empty one returns without touching the
        /// database; otherwise all items go to a single factory-built upsert query.
        /// </summary>
        public async Task UpsertAsync(IEnumerable<TempRequestViewUpsert> tempRequestViews, CancellationToken cancel)
        {
            Guard.AgainstNull(tempRequestViews, nameof(tempRequestViews));
            if (!tempRequestViews.Any())
                return;

            await _queryFactory.TempRequestViewUpsert(tempRequestViews)
                .RunAsync(cancel);
        }

        [Trace]
        public async Task UpdateTableauViewIdsAsync(CancellationToken cancel)
        {
            bool noMoreFound = false;
            TempUpdateBatchResult? previousBatch = null;
            // An empty staging table ends the method before Max is called, since Max over no rows
            // would throw.
            var tempRequestViews = Context.Set<TempRequestView>();
            if (!tempRequestViews.Any())
                return;
            // Highest staging id at the start; rows with larger ids fall outside every batch of
            // this run.
            var maxTempRecordId = tempRequestViews.Max(r => r.Id);
            var sw = Stopwatch.StartNew();
            try
            {
                while (!noMoreFound)
                {
                    var q = QueryHelper;
                    // Walks ids downward: the first batch is capped at maxTempRecordId and each
                    // later batch just below the previous batch's smallest id, so a row that is
                    // still unmatched at the boundary is not picked up again.
                    var query = new TempRequestViewUpdateTableauViewIdsQuery(q, (previousBatch?.MinBatchItemId - 1) ?? maxTempRecordId,
                        batchSize: 500);
                    // Example: with maxTempRecordId 10000, the first batch covers ids up to 10000.
                    // If its smallest selected id is 9480, the next batch starts at 9479.
                    var result = await ExecuteQueryAsync(query, cancel);
                    // The walk stops when a batch selects no candidate rows, or once more than
                    // 300000 ms (five minutes) have passed. The time is checked only after each
                    // batch, so the last batch can run past the limit. The count covers selected
                    // candidates, not matched rows, so batches in which nothing matches still keep
                    // the walk going.
                    noMoreFound = result.BatchItemsFound == 0 || sw.ElapsedMilliseconds > (1000 * 5 * 60);
                    previousBatch = result;
                }
            }
            finally
            {
                sw.Stop();
            }
        }

        [Trace]
        public async Task UpdateAllGatewayRequestsAsync(CancellationToken cancel)
        {
            var noMoreFound = false;
            TempUpdateBatchResult? previousBatch = null;
            var tempRequestViews = Context.Set<TempRequestView>();
            var gatewayRequests = Context.Set<GatewayRequest>();
            if (!tempRequestViews.Any() || !gatewayRequests.Any())
                return;
            // Either table being empty ends the method before these Max calls. Gateway ids above
            // this snapshot are excluded from every batch's join, so gateway rows with larger ids
            // are left unchanged.
            long maxGatewayRequestId = gatewayRequests.Max(r => r.Id);
            var maxTempRecordId = tempRequestViews.Max(r => r.Id);
            var sw = Stopwatch.StartNew();
            try
            {
                while (!noMoreFound)
                {
                    var q = QueryHelper;
                    var query = new TempRequestViewUpdateGatewayRequestQuery(q, (previousBatch?.MinBatchItemId - 1) ?? maxTempRecordId,
                        maxGatewayRequestId,
                        batchSize: 500);
                    var result = await ExecuteQueryAsync(query, cancel);
                    // Same exit rule as the view-id pass: an empty batch, or more than five
                    // minutes elapsed.
                    noMoreFound = result.BatchItemsFound == 0 || sw.ElapsedMilliseconds > (1000 * 5 * 60);
                    previousBatch = result;
                }
            }
            finally
            {
                sw.Stop();
            }
        }

        public async Task<int> BulkDeleteOlderThanAsync(DateTime olderThan, CancellationToken cancellationToken)
        {
            // Rows flagged IsUsed are removed first, whatever their age; the returned number
            // counts only rows removed by the age-based delete below.
            await BulkDeleteUsedAsync(cancellationToken);
            var q = QueryHelper;
            using (var cmd = CreateBulkCommand())
            {
                cmd.CommandType = System.Data.CommandType.Text;
                // Batch delete of up to 1000 rows per statement where CreatedTimestampUtc is
                // before the @olderThan parameter.
                cmd.CommandText = q.BatchDelete(tableName: nameof(TempRequestView), count: 1000, conditionSql: $@"
WHERE {q.QuoteColumn("CreatedTimestampUtc")} < @{nameof(olderThan)}
");
                cmd.AddParameter(nameof(olderThan), olderThan);
                return await ExecuteResultCountCommandUntilZeroResultsAsync(cmd, cancellationToken);
            }
        }
        
        [Trace]
        public async Task BulkDeleteByEnvironmentIdAsync(int environmentId, CancellationToken cancel)
        {
            // As in the age-based delete, IsUsed rows go first; the count from the environment
            // delete is not returned to the caller.
            await BulkDeleteUsedAsync(cancel);
            var q = QueryHelper;
            using (var cmd = CreateBulkCommand())
            {
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = q.BatchDelete(tableName: nameof(TempRequestView), count: 1000, conditionSql: $@"
WHERE {q.QuoteColumn("ServerEnvironmentId")} = @envId
");
                cmd.AddParameter("envId", environmentId);
                await ExecuteResultCountCommandUntilZeroResultsAsync(cmd, cancel);
            }
        }

        private async Task BulkDeleteUsedAsync(CancellationToken cancel)
        {
            var q = QueryHelper;
            using (var cmd = CreateBulkCommand())
            {
                cmd.CommandType = System.Data.CommandType.Text;
                // Removes rows whose IsUsed flag equals the helper's true literal for the database
                // dialect, 1000 per statement.
                cmd.CommandText = q.BatchDelete(
                    tableName: nameof(TempRequestView),
                    count: 1000,
                    conditionSql: $@"
WHERE {q.QuoteColumn("IsUsed")} = {q.True()}
");
                await ExecuteResultCountCommandUntilZeroResultsAsync(cmd, cancel);
            }
        }
    }

    /// <summary>
    /// Runs one batch of the gateway pass as a single script. It picks up to batchSize staging rows
    /// that have both TableauRequestId and TableauViewId set and an Id at or below the start id,
    /// newest first. It pairs them with gateway requests of the same request id and environment,
    /// writes each staging row's view id and the current UTC time onto those gateway requests,
    /// deletes the paired staging rows, and reports the batch size and smallest id.
    /// </summary>
    public class TempRequestViewUpdateGatewayRequestQuery : IDbQuery<TempUpdateBatchResult>
    {
        /// <summary>
        /// Column names of the join table variable, shared between its definition and the SQL that
        /// reads it.
        /// </summary>
        private const string GATEWAY_REQUEST_ID = "GatewayRequestId";
        private const string TEMP_REQUEST_VIEW_ID = "TempRequestViewId";

        private readonly IQueryHelper _helper;
        private readonly string _createBatchTableClause;
        private readonly string _batchTableVariableName;
        private readonly string _createJoinTableClause;
        private readonly string _joinTableVariableName;
        private readonly long _maxTempRecordId;
        private readonly long _maxGatewayRequestId;
        private readonly int _batchSize;
        public TempRequestViewUpdateGatewayRequestQuery(
        IQueryHelper helper,
        long maxTempRecordId,
        long maxGatewayRequestId,
        int batchSize = 500)
        {
            _helper = helper;
            _maxTempRecordId = maxTempRecordId;
            _maxGatewayRequestId = maxGatewayRequestId;
            _batchSize = batchSize;
            // CreateTableVariable returns the declaration text and hands back the variable name
            // through out. The SQL in SetupDbCommand uses both, so the dictionary keys must match
            // the columns selected there.
            _createBatchTableClause = _helper.CreateTableVariable(name: "requestViewBatch",
                new Dictionary<string, string>
                    {
                        { nameof(TempRequestView.Id), "bigint"},
                        { nameof(TempRequestView.TableauRequestId), _helper.UnicodeStringDataTypeName + " "+ _helper.CollateClause()},
                        { nameof(TempRequestView.ServerEnvironmentId), "int" },
                    },
            out _batchTableVariableName);
            _createJoinTableClause = _helper.CreateTableVariable(name: "requestViews",
                new Dictionary<string, string>
                    {
                        { GATEWAY_REQUEST_ID, "bigint"},
                        { TEMP_REQUEST_VIEW_ID, "bigint"},
                    },
            out _joinTableVariableName);
        }

        /// <summary>
        /// Returns on the first row, which holds c (rows placed in the batch table) and m (their
        /// smallest id, null when there are none). With no row, the default result has a count of 0
        /// and a null id, which ends the caller's loop.
        /// </summary>
        public TempUpdateBatchResult Read(IDataReader reader)
        {
            while (reader.Read())
            {
                return new TempUpdateBatchResult(reader.GetInt64("c"), reader.GetNullableInt64("m"));
            }
            return default(TempUpdateBatchResult);
        }

        public void SetupDbCommand(DbCommand cmd, IDatabaseType dbType)
        {
            // The script's statements depend on their order: the batch table feeds the join table,
            // the join table drives both the UPDATE and the DELETE, and the final SELECT reads the
            // batch table. Its count therefore includes staging rows that found no gateway match.
            // A staging row matching several gateway requests yields several join rows, so each of
            // those gateway requests is updated.
            cmd.CommandType = System.Data.CommandType.Text;
            // These parameter names must match the @maxTempRecordId and @maxGatewayRequestId
            // references in the script.
            cmd.AddParameter("maxTempRecordId", _maxTempRecordId, DbType.Int64);
            cmd.AddParameter("maxGatewayRequestId", _maxGatewayRequestId, DbType.Int64);
            // Staging rows whose requests match no gateway request stay behind, and the next batch
            // starts below this batch's smallest id. Matched rows are deleted, so they are
            // not selected again.
            cmd.CommandText = $@"
{_createBatchTableClause};
{_createJoinTableClause};

INSERT INTO {_batchTableVariableName}
    SELECT
        {_helper.QuoteColumn(nameof(TempRequestView.Id))},
        {_helper.QuoteColumn(nameof(TempRequestView.TableauRequestId))},
        {_helper.QuoteColumn(nameof(TempRequestView.ServerEnvironmentId))}
    FROM {_helper.QuoteTable(nameof(TempRequestView))}
   WHERE {_helper.QuoteColumnWithPrefix(nameof(TempRequestView), nameof(TempRequestView.TableauRequestId))} IS NOT NULL
     AND {_helper.QuoteColumnWithPrefix(nameof(TempRequestView), nameof(TempRequestView.TableauViewId))} IS NOT NULL
     AND {_helper.QuoteColumn(nameof(TempRequestView.Id))} <= @maxTempRecordId
    ORDER BY {_helper.QuoteColumn(nameof(TempRequestView.Id))} DESC
    {_helper.Limit(_batchSize)};

INSERT INTO {_joinTableVariableName}
    SELECT
        {_helper.QuoteColumnWithPrefix("g", nameof(GatewayRequest.Id))} AS {GATEWAY_REQUEST_ID},
        {_helper.QuoteColumnWithPrefix("t", nameof(TempRequestView.Id))} AS {TEMP_REQUEST_VIEW_ID}
    FROM {_batchTableVariableName} t
    JOIN {_helper.QuoteTable(nameof(GatewayRequest))} g ON {_helper.QuoteColumnWithPrefix("t", nameof(TempRequestView.TableauRequestId))} = {_helper.QuoteColumnWithPrefix("g", nameof(GatewayRequest.TableauRequestId))}
WHERE {_helper.QuoteColumnWithPrefix("t", nameof(TempRequestView.ServerEnvironmentId))} = {_helper.QuoteColumnWithPrefix("g", nameof(GatewayRequest.EnvironmentId))}
  AND {_helper.QuoteColumnWithPrefix("g", nameof(GatewayRequest.Id))} <= @maxGatewayRequestId
ORDER BY {_helper.QuoteColumnWithPrefix("g", nameof(GatewayRequest.Id))};

UPDATE {_helper.QuoteTable(nameof(GatewayRequest))}
   SET {_helper.QuoteColumn(nameof(GatewayRequest.TableauViewId))} = {_helper.QuoteColumnWithPrefix("t", nameof(TempRequestView.TableauViewId))},
       {_helper.QuoteColumn(nameof(GatewayRequest.ArchiveInvalidatedTimestampUtc))} = {_helper.UtcNow()}
  FROM {_joinTableVariableName} temp, {_helper.QuoteTable(nameof(TempRequestView))} t
 WHERE {_helper.QuoteColumnWithPrefix(nameof(GatewayRequest), nameof(GatewayRequest.Id))} = {_helper.QuoteColumnWithPrefix("temp", GATEWAY_REQUEST_ID)}
   AND {_helper.QuoteColumnWithPrefix("temp", TEMP_REQUEST_VIEW_ID)} = {_helper.QuoteColumnWithPrefix("t", nameof(TempRequestView.Id))};

DELETE
  FROM {_helper.QuoteTable(nameof(TempRequestView))}
 WHERE EXISTS (SELECT {_helper.QuoteColumnWithPrefix("temp", TEMP_REQUEST_VIEW_ID)} FROM {_joinTableVariableName} temp
WHERE {_helper.QuoteColumnWithPrefix(nameof(TempRequestView), nameof(TempRequestView.Id))} = {_helper.QuoteColumnWithPrefix("temp", TEMP_REQUEST_VIEW_ID)});

SELECT {_helper.CountAsBigint("*")} AS c, MIN({_helper.QuoteColumn(nameof(TempRequestView.Id))}) AS m FROM {_batchTableVariableName};";
        }
    }

    /// <summary>
    /// Runs one batch of the view-id pass. It picks up to batchSize staging rows that have no
    /// TableauViewId, a TableauRequestId, and a view name or view content url, with an Id at or
    /// below the start id, newest first. It then looks for a view matched by name or content url
    /// whose workbook content url matches and whose site belongs to the row's environment and
    /// matches by name or content url.
    /// </summary>
    public class TempRequestViewUpdateTableauViewIdsQuery : IDbQuery<TempUpdateBatchResult>
    {
        private const string TEMP_REQUEST_VIEW_ID = "TempRequestViewId";
        /// <summary>
        /// The same name serves as the staging column, the batch table column and the join table
        /// column.
        /// </summary>
        private const string TABLEAU_VIEW_ID = nameof(TempRequestView.TableauViewId);

        private readonly IQueryHelper _helper;
        private readonly string _createBatchTableClause;
        private readonly string _batchTableVariableName;
        private readonly string _createJoinTableClause;
        private readonly string _joinTableVariableName;
        private readonly long _maxTempRecordId;
        private readonly int _batchSize;
        public TempRequestViewUpdateTableauViewIdsQuery(
        IQueryHelper helper,
        long maxTempRecordId,
        int batchSize = 500)
        {
            _helper = helper;
            _maxTempRecordId = maxTempRecordId;
            _batchSize = batchSize;
            // The batch table copies the staging columns needed for matching; its text columns
            // carry the helper's collation clause.
            _createBatchTableClause = _helper.CreateTableVariable(name: "requestViewBatch",
                new Dictionary<string, string>
                    {
                        { nameof(TempRequestView.Id), "bigint"},
                        { nameof(TempRequestView.ServerEnvironmentId), "bigint"},
                        { TABLEAU_VIEW_ID, "bigint"},
                        { nameof(TempRequestView.SiteContentUrl), _helper.UnicodeStringDataTypeName + " "+ _helper.CollateClause()},
                        { nameof(TempRequestView.WorkbookContentUrl), _helper.UnicodeStringDataTypeName + " "+ _helper.CollateClause()},
                        { nameof(TempRequestView.ViewContentUrl), _helper.UnicodeStringDataTypeName + " "+ _helper.CollateClause()},
                        { nameof(TempRequestView.SiteName), "varchar(256) "+ _helper.CollateClause()},
                        { nameof(TempRequestView.ViewName), "varchar(256) "+ _helper.CollateClause()},
                    },
            out _batchTableVariableName);
            // Pairs a staging id with a view id found for it.
            _createJoinTableClause = _helper.CreateTableVariable(name: "requestViews",
                new Dictionary<string, string>
                    {
                        { TEMP_REQUEST_VIEW_ID, "bigint"},
                        { TABLEAU_VIEW_ID, "bigint"},
                    },
            out _joinTableVariableName);
        }

        /// <summary>
        /// Reads the same way as the gateway query: the first row gives count c and smallest id m,
        /// and no row gives the default.
        /// </summary>
        public TempUpdateBatchResult Read(IDataReader reader)
        {
            while (reader.Read())
            {
                return new TempUpdateBatchResult(reader.GetInt64("c"), reader.GetNullableInt64("m"));
            }
            return default(TempUpdateBatchResult);
        }

        public void SetupDbCommand(DbCommand cmd, IDatabaseType dbType)
        {
            cmd.CommandType = System.Data.CommandType.Text;
            // Only the start id is a parameter; the batch size goes into the text through the
            // helper's Limit clause.
            cmd.AddParameter("maxTempRecordId", _maxTempRecordId, DbType.Int64);
            cmd.CommandText = $@"
{_createBatchTableClause};
{_createJoinTableClause};

INSERT INTO {_batchTableVariableName}
     SELECT {_helper.QuotedColumnList(
            nameof(TempRequestView.Id), 
            nameof(TempRequestView.ServerEnvironmentId), 
            TABLEAU_VIEW_ID, 
            nameof(TempRequestView.SiteContentUrl), 
            nameof(TempRequestView.WorkbookContentUrl), 
            nameof(TempRequestView.ViewContentUrl), 
            nameof(TempRequestView.SiteName), 
            nameof(TempRequestView.ViewName))}
       FROM {_helper.QuoteTable(nameof(TempRequestView))}
      WHERE {_helper.QuoteColumn(TABLEAU_VIEW_ID)} IS NULL
        AND {_helper.QuoteColumn(nameof(TempRequestView.TableauRequestId))} IS NOT NULL
        AND ({_helper.QuoteColumn(nameof(TempRequestView.ViewName))} IS NOT NULL OR {_helper.QuoteColumn(nameof(TempRequestView.ViewContentUrl))} IS NOT NULL)
        AND {_helper.QuoteColumn(nameof(TempRequestView.Id))} <= @maxTempRecordId
   ORDER BY {_helper.QuoteColumn(nameof(TempRequestView.Id))} DESC
{_helper.Limit(_batchSize)};

INSERT INTO {_joinTableVariableName}
    SELECT 
        {_helper.QuoteColumnWithPrefix("t", nameof(TempRequestView.Id))} AS {TEMP_REQUEST_VIEW_ID},
        {_helper.QuoteColumnWithPrefix("v", nameof(TableauView.Id))} AS {TABLEAU_VIEW_ID}
      FROM {_batchTableVariableName} t
INNER JOIN {_helper.QuoteTable(nameof(TableauView))} v
    ON (
            {_helper.QuoteColumnWithPrefix("t", nameof(TempRequestView.ViewName))} = {_helper.QuoteColumnWithPrefix("v", nameof(TableauView.Name))}
         AND
           {_helper.QuoteColumnWithPrefix("t", nameof(TempRequestView.ViewName))} IS NOT NULL
       )
    OR (
            {_helper.QuoteColumnWithPrefix("t", nameof(TempRequestView.ViewContentUrl))} = {_helper.QuoteColumnWithPrefix("v", nameof(TableauView.ContentUrl))}
         AND
            {_helper.QuoteColumnWithPrefix("t", nameof(TempRequestView.ViewContentUrl))} IS NOT NULL
        )
INNER JOIN {_helper.QuoteTable(nameof(TableauWorkbook))} wb
    ON {_helper.QuoteColumnWithPrefix("v", nameof(TableauView.WorkbookId))} = {_helper.QuoteColumnWithPrefix("wb", nameof(TableauWorkbook.Id))}
INNER JOIN {_helper.QuoteTable(nameof(TableauSite))} s
       ON {_helper.QuoteColumnWithPrefix("t", nameof(TempRequestView.ServerEnvironmentId))} = {_helper.QuoteColumnWithPrefix("s", nameof(TableauSite.EnvironmentId))}
       AND {_helper.QuoteColumnWithPrefix("wb", nameof(TableauWorkbook.SiteId))} = {_helper.QuoteColumnWithPrefix("s", nameof(TableauSite.Id))}
WHERE {_helper.QuoteColumnWithPrefix("wb", nameof(TableauWorkbook.ContentUrl))} = {_helper.QuoteColumnWithPrefix("t", nameof(TempRequestView.WorkbookContentUrl))}
AND ({_helper.QuoteColumnWithPrefix("t", nameof(TempRequestView.SiteName))} = {_helper.QuoteColumnWithPrefix("s", nameof(TableauSite.Name))}
       OR {_helper.QuoteColumnWithPrefix("t", nameof(TempRequestView.SiteContentUrl))} = {_helper.QuoteColumnWithPrefix("s", nameof(TableauSite.ContentUrl))});

UPDATE {_helper.QuoteTable(nameof(TempRequestView))}
   SET {_helper.QuoteColumn(TABLEAU_VIEW_ID)} = {_helper.QuoteColumnWithPrefix("temp", TABLEAU_VIEW_ID)}
  FROM {_joinTableVariableName} temp
 WHERE {_helper.QuoteColumnWithPrefix(nameof(TempRequestView), nameof(TempRequestView.Id))} = {_helper.QuoteColumnWithPrefix("temp", TEMP_REQUEST_VIEW_ID)};

SELECT {_helper.CountAsBigint("*")} AS c, MIN({_helper.QuoteColumn(nameof(TempRequestView.Id))}) AS m FROM {_batchTableVariableName};";
        }
    }

    /// <summary>
    /// Input row for UpsertAsync. Two items are equal when ServerEnvironmentId and TableauRequestId
    /// match, whatever their other fields, and the hash code uses the same two fields, so hashed
    /// collections treat such items as one.
    /// </summary>
    public class TempRequestViewUpsert
    {
        public TempRequestViewUpsert(int serverEnvironmentId, string tableauRequestId, DateTime timestampUtc, string siteContentUrl, string siteName, string workbookContentUrl, string viewContentUrl, string viewName, long? tableauViewId)
        {
            ServerEnvironmentId = serverEnvironmentId;
            TableauRequestId = tableauRequestId;
            TimestampUtc = timestampUtc;
            SiteContentUrl = siteContentUrl;
            SiteName = siteName;
            WorkbookContentUrl = workbookContentUrl;
            ViewContentUrl = viewContentUrl;
            ViewName = viewName;
            TableauViewId = tableauViewId;
        }
        /// <summary>
        /// Leaves every property at its default; the get-only properties are set only by the other
        /// constructor.
        /// </summary>
        public TempRequestViewUpsert()
        {

        }
        public bool Equals(TempRequestViewUpsert other)
        {
            if (other == null)
                return false;
            return this.ServerEnvironmentId == other.ServerEnvironmentId && this.TableauRequestId == other.TableauRequestId;
        }

        public override bool Equals(object obj) => this.Equals(obj as TempRequestViewUpsert);
        public override int GetHashCode() => HashCode.Combine(this.ServerEnvironmentId, this.TableauRequestId);
        public int ServerEnvironmentId { get; }
        public string TableauRequestId { get; }
        public DateTime TimestampUtc { get; }
        public string SiteContentUrl { get; }
        public string SiteName { get; }
        public string WorkbookContentUrl { get; }
        public string ViewContentUrl { get; }
        public string ViewName { get; }
        public long? TableauViewId { get; }
    }

    /// <summary>
    /// Result of one batch: the number of staging rows selected, and the smallest selected id,
    /// which is null when none were selected. The repository feeds MinBatchItemId minus one into
    /// the next batch.
    /// </summary>
    public struct TempUpdateBatchResult
    {
        public readonly long BatchItemsFound;
        public readonly long? MinBatchItemId;

        public TempUpdateBatchResult(long batchItemsFound, long? minBatchItemId)
        {
            this.BatchItemsFound = batchItemsFound;
            this.MinBatchItemId = minBatchItemId;
        }
    }
}
