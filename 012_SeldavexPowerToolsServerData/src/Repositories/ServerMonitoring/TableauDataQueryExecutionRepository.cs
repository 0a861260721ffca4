/*
 * Stores and reads Tableau data query execution records in PostgreSQL through Entity Framework and
 * raw Npgsql commands. Rows are deleted in bulk in two ways: by age, through a stored procedure,
 * or by server, through a temporary table of session ids followed by repeated batched deletes
 * inside one transaction. Executions are linked to gateway requests either by per-request UPDATE
 * statements sent in batches, or by one command the query factory builds. The remaining methods
 * are filtered reads and a stats query.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using NewRelic.Api.Agent;
using Npgsql;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;
using Seldavex.PowerTools.Server.Data.Queries;
using Seldavex.PowerTools.Server.Data.Queries.Results;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    public class TableauDataQueryExecutionRepository : ManualQueryDbContextRepository<TableauDataQueryExecution, long>, ITableauDataQueryExecutionRepository
    {
        /// <summary>
        /// Builds the gateway-request linking command in UpdateAllGatewayRequestsAsync and the
        /// stats query in GetStatsByQueryIdAsync.
        /// </summary>
        private readonly IQueryFactory _queryFactory;

        public TableauDataQueryExecutionRepository(IDbContextRepositoryArgs args, IQueryHelper queryHelper, IQueryFactory queryFactory) : base(args, queryHelper)
        {
            _queryFactory = queryFactory;
        }

        public async Task<int> BulkDeleteForRequestsOlderThanAsync(DateTime olderThan, IProgress<ResultCountCommandProgress> progress, CancellationToken cancel)
        {
            using (var cmd = CreateBulkCommand())
            {
                // The procedure takes the cutoff time and writes the number of deleted rows back
                // into its second argument.
                cmd.CommandText = "CALL delete_tableaudataqueryexecutions(@olderThan, @totalDeleted)";
                cmd.CommandType = CommandType.Text;

                cmd.AddParameter("olderThan", olderThan);
                // InputOutput lets the CALL write the total back into this parameter, and the
                // starting value of 0 gives the procedure something to pass in.
                var totalDeletedParam = new NpgsqlParameter("totalDeleted", DbType.Int32)
                {
                    Direction = ParameterDirection.InputOutput,
                    Value = 0
                };
                cmd.Parameters.Add(totalDeletedParam);

                await Session.ExecuteNonQueryAsync(cmd, cancel);
                // The value is read only after the command has run; if it is null, 0 is returned.
                return (int?)totalDeletedParam?.NpgsqlValue ?? 0;
            }
        }

        [Trace]
        public async Task BulkDeleteByServerIdAsync(int serverId, CancellationToken cancellationToken)
        {
            var qh = QueryHelper;
            // The temp table and the delete share this transaction. Commit runs only after every
            // delete batch succeeds, so an exception before it leaves nothing committed.
            using (var t = Session.BeginTransaction(IsolationLevel.ReadCommitted))
            {
                string tempTableName = "";
                using (var cmd = CreateBulkCommand(t))
                {
                    cmd.CommandType = CommandType.Text;
                    // The helper returns the SQL that fills the temp table and gives back the
                    // table's name through the out parameter. This must run before the delete SQL
                    // is built, because that SQL uses tempTableName. A null result becomes an
                    // empty command.
                    cmd.CommandText = qh.TempTableWithVizQLSessionIdHierarchyByServerId(serverId, out tempTableName) ?? "";
                    cmd.ExecuteNonQuery();
                }

                using (var cmd = CreateBulkCommand(t))
                {
                    cmd.CommandType = CommandType.Text;
                    // Deletes up to 10000 rows per run from executions aliased e. A row is removed
                    // when its own ServerId matches, when the ServerId of its gateway request's
                    // process matches, or when its VizQL session is in the temp table. The left
                    // joins keep rows with no gateway request or process in play for the other
                    // conditions.
                    var sqlNormal = qh.BatchDelete("TableauDataQueryExecution", 10000, $@"
                left join {qh.QuoteTable("GatewayRequest")} g on {qh.QuoteColumnWithPrefix("g", "Id")} =  {qh.QuoteColumnWithPrefix("e", "GatewayRequestId")}
                left join {qh.QuoteTable("TableauProcess")} tp on {qh.QuoteColumnWithPrefix("tp", "Id")} = {qh.QuoteColumnWithPrefix("g", "TableauProcessId")}
                WHERE {qh.QuoteColumnWithPrefix("e", "ServerId")} = @serverId OR {qh.QuoteColumnWithPrefix("tp", "ServerId")} = @serverId
                OR {qh.QuoteColumnWithPrefix("e", "VizQLSessionId")} IN (
                          SELECT {qh.QuoteColumn("Id")}
                           FROM {tempTableName})", "Id", "e");

                    cmd.CommandText = sqlNormal;
                    cmd.AddParameter("serverId", serverId);

                    // Runs the batch again and again until a run affects zero rows, so the total
                    // number of deleted rows is not limited by the batch size.
                    await ExecuteResultCountCommandUntilZeroResultsAsync(cmd, cancellationToken);
                }
                t.Commit();
            }
        }

        public async Task<ISortableUnboundedPagedResults<ITableauDataQueryExecutionListItem, TableauDataQueryExecutionListQuery.SortableFields>> GetByTimeRangeAsync(int environmentId, DateRange timeWindow, TimeSpanRange durationRange, int pageNumber, int pageSize, long? queryId, long? tableauSiteId, string username, SortByFieldRequest sortRequest, CancellationToken cancel)
        {
            // The site id is set through the initializer, not the constructor. A null value leaves
            // the field null.
            var q = new TableauDataQueryExecutionListQuery(QueryHelper, environmentId, timeWindow, durationRange, pageNumber, pageSize, queryId, username, sortRequest)
            {
                TableauSiteId = tableauSiteId
            };
            var result = await ExecuteQueryAsync(q, cancel);

            return result.Results;
        }

        public async Task<int> AssignGatewayRequestIdsAsync(int environmentId, IEnumerable<GatewayRequest> requests, CancellationToken cancel)
        {
            Guard.AgainstNumbersLessThanOrEqualToZero(environmentId, nameof(environmentId));
            Guard.AgainstNull(requests, nameof(requests));
            int count = 0;

            // An empty sequence returns 0 without creating any command.
            if (!requests.Any())
            {
                return count;
            }

            // Sorting by Id makes the batches run in ascending request-id order.
            requests = requests.OrderBy(r => r.Id);

            //Have to do this in batches because of the limit of the number of parameters allowed
            //in a Npgsql query.
            var qh = QueryHelper;

            // Each batch of up to 1000 requests gets a new command. Each request adds two
            // parameters and envId is shared, so a full batch uses 2001 parameters.
            await requests.BatchAsync(1000, async batch =>
                {
                    using (var cmd = Session.CreateCommand())
                    {
                        cmd.AddParameter("envId", environmentId);
                        var sb = new StringBuilder();

                        // The counter starts again in each batch. The parameter names only need to
                        // be unique within one command.
                        int i = 0;

                        foreach (var gr in batch)
                        {
                            i++;
                            cmd.AddParameter($"gatewayRequestId_{i}", gr.Id);
                            cmd.AddParameter($"tableauRequestId_{i}", gr.TableauRequestId);

                            // Runs one UPDATE per request. It touches only executions whose server
                            // belongs to the environment, matches them on TableauRequestId, and
                            // stamps ArchiveInvalidatedTimestampUtc with the database's current
                            // UTC time.
                            var innerSql = $@"
UPDATE {qh.QuoteTable("TableauDataQueryExecution")}
SET {qh.QuoteColumn("GatewayRequestId")} = @gatewayRequestId_{i},
    {qh.QuoteColumn("ArchiveInvalidatedTimestampUtc")} = {qh.UtcNow()}
FROM {qh.QuoteTable("Server")}
WHERE {qh.QuoteColumnWithPrefix("Server", "Id")} = {qh.QuoteColumnWithPrefix("TableauDataQueryExecution", "ServerId")}
  AND {qh.QuoteColumnWithPrefix("Server", "ServerEnvironmentId")} = @envId
  AND {qh.QuoteColumnWithPrefix("TableauDataQueryExecution", "TableauRequestId")} = @tableauRequestId_{i};";

                            sb.AppendLine(innerSql);
                        }

                        cmd.CommandType = CommandType.Text;
                        cmd.CommandText = sb.ToString();

                        // Adds the batch's reported result count to the running total that the
                        // method returns.
                        count += await Session.ExecuteResultCountCommandAsync(cmd, cancel).ConfigureAwait(false);
                    }
                }, cancel)
                .ConfigureAwait(false);

            return count;
        }

        [Trace]
        public async Task UpdateAllGatewayRequestsAsync(CancellationToken cancellationToken)
        {
            var qesDbSet = Context.Set<TableauDataQueryExecution>();
            var grSet = Context.Set<GatewayRequest>();

            // Returns early when either table is empty. MaxAsync over an empty set of non-nullable
            // ids would throw.
            if (!qesDbSet.Any() || !grSet.Any())
            {
                return;
            }

            // The highest existing execution id is passed to the factory-built linking command.
            var latestQueryExecutionId = await qesDbSet.MaxAsync(r => r.Id, cancellationToken).ConfigureAwait(false);

            using (var cmd = Session.CreateCommand())
            {
                var dbCmd = _queryFactory.QueryExecutionToGatewayRequestLinking(cmd, latestQueryExecutionId);
                // Repeats the linking command until a run affects zero rows.
                await ExecuteResultCountCommandUntilZeroResultsAsync(dbCmd, cancellationToken);
            }
        }

        public IList<TableauDataQueryExecution> GetByQueryId(long queryId, CancellationToken cancel, DateTime? startTime = null, DateTime? endTime = null, params Func<IQueryable<TableauDataQueryExecution>, IQueryable<TableauDataQueryExecution>>[] eagerLoading)
        {
            Guard.AgainstNumbersLessThanOrEqualToZero(queryId, nameof(queryId));
            // Both time bounds are optional and inclusive. The start time is compared with
            // StartTimestampUtc and the end time with EndTimestampUtc.
            var query = BuildQuery(eagerLoading).Where(x => x.QueryId == queryId);
            if (startTime.HasValue)
            {
                query = query.Where(x => x.StartTimestampUtc >= startTime);
            }
            if (endTime.HasValue)
            {
                query = query.Where(x => x.EndTimestampUtc <= endTime);
            }

            return query.ToList();
        }

        public async Task<IList<TableauDataQueryExecution>> GetByVizQLSessionIdAsync(long vizQLSessionId, long? viewId, IDisplayableConnectionType connectionType, CancellationToken cancel, params Func<IQueryable<TableauDataQueryExecution>, IQueryable<TableauDataQueryExecution>>[] eagerLoading)
        {
            Guard.AgainstNumbersLessThanOrEqualToZero(vizQLSessionId, nameof(vizQLSessionId));

            // Combines executions whose own VizQL session matches with those reached through their
            // gateway request's session, and removes duplicates.
            var query = BuildQuery(eagerLoading).Where(x => x.VizQLSessionId == vizQLSessionId)
                .Union(BuildQuery(eagerLoading).Where(x => x.GatewayRequest.VizQLSessionId == vizQLSessionId))
                .Distinct();

            if (viewId.HasValue)
            {
                Guard.AgainstNumbersLessThanOrEqualToZero(viewId.Value, nameof(viewId));
                // The view filter is applied after the union, so it uses the gateway request's
                // view. Rows with no gateway request do not match it.
                query = query.Where(x => x.GatewayRequest.TableauViewId == viewId);
            }

            if (connectionType != null)
            {
                // An unknown connection type matches queries with a null ConnectionTypeName. Any
                // other type matches its token exactly. A null connectionType applies no filter.
                if (ConnectionTypeHelper.IsUnknownConnectionType(connectionType))
                {
                    query = query.Where(x => x.Query.ConnectionTypeName == null);
                }
                else
                {
                    query = query.Where(x => x.Query.ConnectionTypeName == connectionType.Token);
                }
            }

            return await query.ToListAsync(cancel);
        }

        public Task<DataQueryExecutionStatsQueryResult> GetStatsByQueryIdAsync(long dataQueryId, CancellationToken cancel)
        {
            // Runs the factory-built stats query for this data query id.
            return _queryFactory.DataQueryExecutionStatsByQueryId(dataQueryId).RunAsync(cancel);
        }
    }
}
