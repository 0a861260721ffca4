/*
 * Stores and reads VizQL session rows for server monitoring, on top of a repository base that runs
 * both LINQ queries and hand-built SQL. Single lookups use LINQ through BuildQuery, list and stats
 * reads go through query objects or the query factory, and upserts go through the query factory.
 * The bulk deletes first collect the target session ids into a temporary table, inside one
 * ReadCommitted transaction run under the context's execution strategy. BulkCascadeDelete then
 * works from that table, clearing parent links and deleting dependent rows before the sessions.
 * The nested stub type carries upsert input, and two stubs count as equal when their environment
 * and case-insensitive session id match.
 */
namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    using Seldavex.PowerTools.Data;
    using Seldavex.PowerTools.Data.EntityFramework;
    using Seldavex.PowerTools.Server.Common;
    using Seldavex.PowerTools.Server.Common.Diagnostics;
    using Seldavex.PowerTools.Server.Common.Models;
    using Seldavex.PowerTools.Server.Data.Models;
    using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;
    using Seldavex.PowerTools.Server.Data.Queries;
    using Seldavex.PowerTools.Server.Data.Queries.Results;

    using Microsoft.EntityFrameworkCore;

    using NewRelic.Api.Agent;

    public class VizQLSessionRepository : ManualQueryDbContextRepository<VizQLSession, long>, IVizQLSessionRepository
    {
        private readonly IQueryFactory _queryFactory;
        private readonly IMetricsLogger _metrics;
        /// <summary>
        /// Gives the cutoff time that UpsertAndGetStubIdAsync uses to tell newly inserted rows from
        /// existing ones.
        /// </summary>
        private readonly IClock _clock;

        /// <summary>
        /// Rows per batch for each BatchDelete statement; each statement is run repeatedly until a
        /// pass reports zero rows.
        /// </summary>
        private const int BatchSize = 1000;

        /// <summary>
        /// args and helper go to the base class; each of the other three dependencies passes
        /// through Guard.AgainstNull before it is stored.
        /// </summary>
        public VizQLSessionRepository(IDbContextRepositoryArgs args, IQueryHelper helper, IQueryFactory queryFactory, IMetricsLogger metrics, IClock clock) 
            : base(args, helper)
        {
            _queryFactory = Guard.AgainstNull(queryFactory, nameof(queryFactory));
            _metrics = Guard.AgainstNull(metrics, nameof(metrics));
            _clock = Guard.AgainstNull(clock, nameof(clock));
        }

        public VizQLSession GetByFullSessionId(int environmentId, string sessionId)
        {
            // Null or Tableau-empty ids return null without touching the database; otherwise the
            // first row matching both environment and id is returned, or null if none does.
            if (sessionId.IsNullOrTableauEmpty())
            {
                return null;
            }

            return BuildQuery().FirstOrDefault(x => x.EnvironmentId == environmentId && x.VizQLSessionId == sessionId);
        }

        public Task<List<VizQLSession>> GetByBaseSessionIdAsync(int environmentId, string sessionIdContains,
                                                                CancellationToken cancel,
                                                                params Func<IQueryable<VizQLSession>, IQueryable<VizQLSession>>[] eagerLoading)
        {
            // Despite the parameter name, this is a prefix match, not a contains match: "ab" finds
            // "AB12" and "abc" but not "xab".
            if (sessionIdContains.IsNullOrTableauEmpty())
            {
                return Task.FromResult(new List<VizQLSession>());
            }

            // The column is uppercased in the query and the input is uppercased on the client,
            // which makes the prefix comparison case-insensitive; eagerLoading is handed to
            // BuildQuery.
            return BuildQuery(eagerLoading)
                  .Where(x => x.EnvironmentId == environmentId &&
                              x.VizQLSessionId.ToUpper().StartsWith(sessionIdContains.ToUpperInvariant()))
                  .ToListAsync(cancel);
        }

        public async Task<ISortableUnboundedPagedResults<IViewSessionListItem, IVizQLSessionSortableFields>> GetForListAsync(VizQLSessionListQuery.SearchOptions options,
            int pageNumber, int pageSize, SortByFieldRequest sortRequest,
            CancellationToken cancel)
        {
            var query = new VizQLSessionListQuery(QueryHelper, options, pageNumber, pageSize, sortRequest);
            // Only the page of results is returned to the caller; the rest of the query's result
            // object is dropped.
            var result = await ExecuteQueryAsync(query, cancel);

            return result.Results;
        }

        public async Task<ISortableUnboundedPagedResults<IViewSessionListItem, IVizQLSessionSortableFields>> GetForViewListAsync(int pageNumber, int pageSize,
            VizQLSessionListForViewQuery.SearchOptions options, SortByFieldRequest sortRequest, CancellationToken cancel)
        {
            // The argument order differs from GetForListAsync: here paging comes before options,
            // both in this signature and in the query constructor.
            var query = new VizQLSessionListForViewQuery(QueryHelper, pageNumber, pageSize, options, sortRequest);
            var result = await ExecuteQueryAsync(query, cancel);

            return result.Results;
        }

        [Trace]
        public async Task BulkDeleteByEnvironmentIdAsync(int environmentId, CancellationToken cancellationToken)
        {
            // The whole transaction sits inside the strategy's delegate, so if the strategy
            // retries, it reruns the full unit, temp table creation included.
            await Context.Database.CreateExecutionStrategy().ExecuteAsync(async () =>
            {
                using (var t = Session.BeginTransaction(IsolationLevel.ReadCommitted))
                {
                    string tempTableName;
                    var qh = QueryHelper;
                    using (var cmd = CreateBulkCommand(t))
                    {
                        // The temp table holds each session's Id and its parent id;
                        // CreateTempTable chooses the real table name and returns it through the
                        // out parameter, and every later statement uses that name.
                        var createTempTableSql = qh.CreateTempTable("sessionlist", new Dictionary<string, string>
                        {
                            { nameof(VizQLSession.Id), "bigint" },
                            { nameof(VizQLSession.ParentVizQLSessionId), "bigint" }
                        }, out tempTableName);
                        cmd.CommandType = CommandType.Text;
                        cmd.CommandText = createTempTableSql;
                        cmd.ExecuteNonQuery();
                    }

                    using (var cmd = CreateBulkCommand(t))
                    {
                        cmd.CommandType = CommandType.Text;
                        // Copies every session of the environment into the temp table, using the
                        // envId parameter bound below; this runs in the same transaction so the
                        // table is visible to it.
                        cmd.CommandText = $"INSERT INTO {qh.QuoteTable(tempTableName)}\r\n" +
                                          $"select {qh.QuoteColumn(nameof(VizQLSession.Id))}, {qh.QuoteColumn(nameof(VizQLSession.ParentVizQLSessionId))}\r\n" +
                                          $"from {qh.QuoteTable(nameof(VizQLSession))}\r\n" +
                                          $" WHERE {qh.QuoteColumn(nameof(VizQLSession.EnvironmentId))} = @envId\r\n";
                        cmd.AddParameter("envId", environmentId);
                        cmd.ExecuteNonQuery();
                    }

                    // No progress reporter is passed and the deleted count is ignored; Commit runs
                    // only after every delete step finishes, so an exception leaves the
                    // transaction uncommitted when it is disposed.
                    await BulkCascadeDelete(tempTableName, BatchSize, t, null, cancellationToken);
                    t.Commit();
                }
            });
        }

        [Trace]
        public async Task BulkDeleteByServerIdAsync(int serverId, CancellationToken cancellationToken)
        {
            await Context.Database.CreateExecutionStrategy().ExecuteAsync(async () =>
            {
                using (var t = Session.BeginTransaction(IsolationLevel.ReadCommitted))
                {
                    var tempTableName = string.Empty;
                    using (var cmd = CreateBulkCommand(t))
                    {
                        cmd.CommandType = CommandType.Text;
                        // The helper builds the statement and names the temp table; a null
                        // statement becomes empty command text, and a blank name makes
                        // BulkCascadeDelete throw before any delete runs.
                        cmd.CommandText = QueryHelper.TempTableWithVizQLSessionIdHierarchyByServerId(serverId, out tempTableName) ?? string.Empty;
                        cmd.ExecuteNonQuery();
                    }

                    await BulkCascadeDelete(tempTableName, BatchSize, t, null, cancellationToken);
                    t.Commit();
                }
            });
        }

        /// <summary>
        /// Works inside the caller's transaction, which the caller commits, in a fixed order: clear
        /// parent links, delete data query executions, delete gateway requests, then delete the
        /// sessions. The return value is the session delete count reported by the final step.
        /// </summary>
        private async Task<int> BulkCascadeDelete(string tempTableName, int batchSize, Seldavex.PowerTools.Data.ITransaction transaction, IProgress<ResultCountCommandProgress> vizqlSessionDeletionProgress, CancellationToken cancel)
        {
            // Whitespace-only names are rejected too, not just null, because every statement below
            // interpolates this name as a table.
            if (string.IsNullOrWhiteSpace(tempTableName)) throw new ArgumentNullException(nameof(tempTableName));

            // VizQL sessions reference themselves, so we need to null out all these internal refs first
            var qh = QueryHelper;
            var sql =     $"UPDATE {qh.QuoteTable(nameof(VizQLSession))} set " +
                          $"{qh.QuoteColumn(nameof(VizQLSession.ParentVizQLSessionId))} = NULL" +
                          $" where {qh.QuoteColumnWithPrefix(nameof(VizQLSession), nameof(VizQLSession.Id))} in " +
                          $"( select {qh.QuoteColumn(nameof(VizQLSession.Id))} from {qh.QuoteTable(tempTableName)} );";

            // The parent-link update runs as a single statement, not in batches, and must finish
            // before any session row is deleted.
            using (var cmd = CreateBulkCommand(transaction))
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = sql;
                await Session.ExecuteNonQueryAsync(cmd, cancel);
            }

            using (var cmd = CreateBulkCommand(transaction))
            {
                cmd.CommandType = CommandType.Text;
                // Child rows tied to the listed sessions go before the sessions; the batched
                // delete is run repeatedly until a pass removes nothing.
                var sqlDeleteDataQueryExecutions = qh.BatchDelete(
                    nameof(TableauDataQueryExecution),
                    batchSize,
                    $"\r\n                            WHERE {qh.QuoteColumn(nameof(TableauDataQueryExecution.VizQLSessionId))} IN (\r\n                                     select {qh.QuoteColumn(nameof(VizQLSession.Id))} from {qh.QuoteTable(tempTableName)}\r\n                            )",
                    nameof(VizQLSession.Id));
                cmd.CommandText = sqlDeleteDataQueryExecutions;
                await ExecuteResultCountCommandUntilZeroResultsAsync(cmd, cancel);
            }

            using (var cmd = CreateBulkCommand(transaction))
            {
                cmd.CommandType = CommandType.Text;
                // Same batched pattern for gateway requests, matched on their VizQLSessionId
                // column against the temp table ids.
                var sqlDeleteGateway = qh.BatchDelete(
                    nameof(GatewayRequest),
                    batchSize,
                    $"\r\n                            WHERE {qh.QuoteColumn(nameof(GatewayRequest.VizQLSessionId))} IN (\r\n                                      select {qh.QuoteColumn(nameof(VizQLSession.Id))} from {qh.QuoteTable(tempTableName)}\r\n                            )",
                    nameof(VizQLSession.Id));
                cmd.CommandText = sqlDeleteGateway;
                await ExecuteResultCountCommandUntilZeroResultsAsync(cmd, cancel);
            }

            using (var cmd = CreateBulkCommand(transaction))
            {
                cmd.CommandType = CommandType.Text;
                var sqlDeleteVizQL = qh.BatchDelete(
                    nameof(VizQLSession),
                    batchSize,
                    $"\r\n                            WHERE {qh.QuoteColumn(nameof(VizQLSession.Id))} IN (\r\n                                     select {qh.QuoteColumn(nameof(VizQLSession.Id))} from {qh.QuoteTable(tempTableName)}\r\n                            )",
                    nameof(VizQLSession.Id));

                cmd.CommandText = sqlDeleteVizQL;
                // Only this last step takes the progress reporter, and its count becomes the
                // method's result.
                return await ExecuteResultCountCommandUntilZeroResultsAsync(cmd, vizqlSessionDeletionProgress, cancel);
            }
        }


        public Task<VizQLSession[]> UpsertAndGetStubIdAsync(IEnumerable<VizqlSessionUpsertStub> stubs, CancellationToken cancel)
        {
            // Captured before the upsert starts, so a row is treated as new only if its insert
            // stamp is at or after this instant: with now at 10:00:00, a row stamped 09:59:59
            // counts as existing and is not reported.
            var now = _clock.UtcNow;

            var upsertTask = _queryFactory.VizqlSessionUpsert(stubs).RunAsync(cancel);

            if (_metrics.IsEnabled())
            {
                // The continuation runs on every outcome; a faulted upsert rethrows its original
                // exception from inside it, so callers still observe that exception.
                upsertTask = upsertTask.ContinueWith(upsertTask =>
                {
                    // One metric call per session type: three new rows of type 1 and one of type 2
                    // give calls with counts 3 and 1.
                    foreach (var g in upsertTask.GetAwaiter().GetResult().Where(x => x.InsertedAtTimeStampUtc >= now).GroupBy(x => x.Type))
                    {
                        _metrics.IncrementTotalVizQLSessionRowsInserted(g.Key, g.Count());
                    }

                    // The antecedent has already finished when the continuation runs, so Result
                    // does not block here.
                    return upsertTask.Result;
                });
            }

            // With metrics disabled the upsert task is returned as is, with no continuation added.
            return upsertTask;
        }
        /// <summary>
        /// Upsert input for one session. Equality and hashing use only EnvId and Id, so in a set,
        /// two stubs for the same session with different parents or types collapse into one.
        /// </summary>
        public class VizqlSessionUpsertStub : IEquatable<VizqlSessionUpsertStub>
        {
            public VizqlSessionUpsertStub(int envId, string tableauVizqlSessionId, VizQLSessionType? type, long? initialViewId = null, int? processId = null, string parentVizqlSessionId = null, long? parentVizqlSessionPkId = null)
            {
                EnvId = envId;
                Id = tableauVizqlSessionId;
                InitialViewId = initialViewId;
                ProcessId = processId;
                // The enum is stored as its integer value, and a null type stays null.
                Type = type == null ? null : (int?) type.Value;
                // Tableau-empty parent ids are normalized to null, so they are treated the same as
                // a missing parent.
                ParentVizqlSessionId = parentVizqlSessionId.IsNullOrTableauEmpty() ? null : parentVizqlSessionId;
                ParentVizqlSessionPkId = parentVizqlSessionPkId;
            }

            /// <summary>
            /// Copies the entity's own fields and takes the parent id from the caller; the parent's
            /// primary key id is left null.
            /// </summary>
            public VizqlSessionUpsertStub(VizQLSession s, string parentVizqlSessionId)
                : this(s.EnvironmentId,
                       s.VizQLSessionId,
                       s.Type,
                       s.InitialTableauViewId,
                       s.TableauProcessId,
                       parentVizqlSessionId)
            {
            }

            /// <summary>
            /// Leaves every property at its default: EnvId 0 and all the others null.
            /// </summary>
            public VizqlSessionUpsertStub()
            {
            }

            public int EnvId { get; }
            public string Id { get; }
            public long? InitialViewId { get; }
            public int? ProcessId { get; }
            public int? Type { get; }
            public string ParentVizqlSessionId { get; }
            public long? ParentVizqlSessionPkId { get; }

            public bool Equals(VizqlSessionUpsertStub other)
            {
                if (other is null)
                {
                    return false;
                }

                if (ReferenceEquals(this, other))
                {
                    return true;
                }

                // Id is compared ignoring case, so "ABC" and "abc" in the same environment are the
                // same session.
                return EnvId == other.EnvId && string.Equals(Id, other.Id, StringComparison.OrdinalIgnoreCase);
            }

            public override bool Equals(object obj)
            {
                if (obj is null)
                {
                    return false;
                }

                if (ReferenceEquals(this, obj))
                {
                    return true;
                }

                // An exact type check, so an instance of a derived type never equals a base
                // instance, even with matching fields.
                if (obj.GetType() != this.GetType())
                {
                    return false;
                }

                return Equals((VizqlSessionUpsertStub)obj);
            }

            public override int GetHashCode()
            {
                // Hashes the id ignoring case, matching Equals.
                return HashCode.Combine(EnvId, Id == null ? 0 : StringComparer.OrdinalIgnoreCase.GetHashCode(Id));
            }

            public static bool operator ==(VizqlSessionUpsertStub left, VizqlSessionUpsertStub right)
            {
                // The static object.Equals handles null on either side and otherwise calls the
                // Equals override above.
                return Equals(left, right);
            }

            public static bool operator !=(VizqlSessionUpsertStub left, VizqlSessionUpsertStub right)
            {
                return !Equals(left, right);
            }
        }

        public async Task<VizQLSessionStatsBySessionIdResult> GetStatsBySessionIdAsync(long vizqlSessionId, CancellationToken cancel)
        {
            // Thin pass-throughs to query factory queries; like the workbook and view variants
            // below, this adds no logic of its own.
            return await _queryFactory.VizQLSessionStatsBySessionId(vizqlSessionId).RunAsync(cancel);
        }

        public async Task<VizQLSessionStatsResult> GetStatsByWorkbookIdAsync(long tableauWorkbookId, CancellationToken cancel)
        {
            return await _queryFactory.VizQLSessionStatsByWorkbookId(tableauWorkbookId).RunAsync(cancel);
        }

        public async Task<VizQLSessionStatsResult> GetStatsByViewIdAsync(long tableauViewId, CancellationToken cancel)
        {
            return await _queryFactory.VizQLSessionStatsByViewId(tableauViewId).RunAsync(cancel);
        }

        public async Task<VizQLSessionRequestStatsByTableauViewQueryResult> GetRequestStatsGroupedByTableauViewAsync(long vizqlSessionId, int pageNumber, int pageSize,
            SortByFieldRequest sortRequest,
            CancellationToken cancel)
        {
            // Unlike the list methods, this returns the query's full result object, not just its
            // page of results.
            var query = new VizQLSessionRequestStatsByTableauViewQuery(QueryHelper, vizqlSessionId, pageNumber, pageSize, sortRequest);
            return await ExecuteQueryAsync(query, cancel);
        }

        public async Task<int> GetMaxTableauRequestIdCountAsync(long vizqlSessionId, CancellationToken cancel)
        {
            var query = new TableauRequestIdCountBySessionDataQuery(QueryHelper, vizqlSessionId);
            // The int comes straight from running the query; this method does no counting of its
            // own.
            return await ExecuteQueryAsync(query, cancel);
        }
    }
}
