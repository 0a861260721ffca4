/*
 * Reads, replaces and purges per-view InitialLoadRequestBaseline rows, where a baseline counts as
 * current only while Enabled is true. The single-view methods wrap their argument in a one-item
 * list and reuse the list versions, so batched and single lookups share one code path. Replacing a
 * baseline disables the current one through the manual change tracker, adds the new entity and
 * saves both in one SaveChangesAsync call. Time-based searches run a query built by IQueryFactory,
 * while old rows are removed by a raw batched DELETE command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Linq;
using Seldavex.PowerTools.Server.Common.Models;
using Seldavex.PowerTools.Server.Data.Interfaces;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;
using Seldavex.PowerTools.Server.Data.Queries;
using Seldavex.PowerTools.Server.Data.Queries.Postgres;
using Seldavex.PowerTools.Server.Data.Queries.Results;
using NewRelic.Api.Agent;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    public class InitialLoadRequestBaselineRepository : ManualQueryDbContextRepository<InitialLoadRequestBaseline, long>,
        IInitialLoadRequestBaselineRepository
    {
        private readonly IDbEntityManualChangeTracker _changeTracker;
        private readonly IQueryFactory _queryFactory;
        private readonly IClock _clock;

        public InitialLoadRequestBaselineRepository(
            IDbContextRepositoryArgs args, 
            IQueryHelper queryHelper,
            IQueryFactory queryFactory,
            IClock clock,
            IDbEntityManualChangeTracker changeTracker
        ) : base(args, queryHelper)
        {
            _changeTracker = changeTracker.AgainstNull(nameof(changeTracker));
            _queryFactory = queryFactory.AgainstNull(nameof(queryFactory));
            _clock = clock.AgainstNull(nameof(clock));
        }

        public async Task<InitialLoadRequestBaselineSearchResult> GetBaselineByViewAtTimeAsync(InitialLoadRequestBaselineSearchArgs searchArgs, CancellationToken cancel)
        {
            // SingleOrDefault returns null when the search finds nothing and throws
            // InvalidOperationException if it returns two or more results for the one set of
            // arguments.
            var results = await GetBaselineByViewsAtTimeAsync(new List<InitialLoadRequestBaselineSearchArgs> { searchArgs }, cancel);
            return results.SingleOrDefault();
        }

        public Task<List<InitialLoadRequestBaselineSearchResult>> GetBaselineByViewsAtTimeAsync(List<InitialLoadRequestBaselineSearchArgs> searchArgs, CancellationToken cancel)
        {
            var query = _queryFactory.InitialLoadRequestBaselineSearch(searchArgs);
            return ExecuteQueryAsync(query, cancel);
        }

        public async Task<InitialLoadRequestBaseline> GetCurrentBaselineByViewIdAsync(long viewId, CancellationToken cancel, params Func<IQueryable<InitialLoadRequestBaseline>, IQueryable<InitialLoadRequestBaseline>>[] eagerLoading)
        {
            var results = await GetCurrentBaselineByViewIdsAsync(new List<long> { viewId }, cancel, eagerLoading);
            return results.SingleOrDefault();
        }

        public Task<List<InitialLoadRequestBaseline>> GetCurrentBaselineByViewIdsAsync(List<long> viewIds, CancellationToken cancel, params Func<IQueryable<InitialLoadRequestBaseline>, IQueryable<InitialLoadRequestBaseline>>[] eagerLoading)
        {
            // An empty viewIds list yields an empty result; eagerLoading is passed to BuildQuery
            // before the filter. Example: viewIds {5, 7} returns every enabled baseline of views 5
            // and 7, so more than one row per view is possible, which would make the single-view
            // wrapper throw.
            return BuildQuery(eagerLoading).Where(x => viewIds.Contains(x.TableauViewId) && x.Enabled).ToListAsync(cancel);
        }

        public async Task<InitialLoadRequestBaseline> CreateNewBaselineForViewIdAsync(long viewId, TimeSpan baseline, ServerHealthBaselineDisableReason reason, CancellationToken cancel)
        {
            // Null means the view has no enabled baseline, so nothing is disabled and the new
            // baseline is simply added.
            var existing = await GetCurrentBaselineByViewIdAsync(viewId, cancel);
            existing?.DisableWithManualChangeTracking(reason, _clock, _changeTracker);

            var newBaseline = new InitialLoadRequestBaseline(viewId, baseline);
            // The disable of the old baseline and the addition of the new one are both saved by
            // this one SaveChangesAsync call.
            Attach(newBaseline, AttachState.Added);

            await Session.SaveChangesAsync(cancel);
            
            return newBaseline;
        }

        public async Task DisableBaselinesForView(List<long> viewIds, ServerHealthBaselineDisableReason reason, CancellationToken cancel)
        {
            // Every enabled baseline of the listed views is disabled, but unlike
            // CreateNewBaselineForViewIdAsync this method does not call SaveChangesAsync itself.
            var baselines = await GetCurrentBaselineByViewIdsAsync(viewIds, cancel);

            baselines.ForAll(x =>
            {
                x.DisableWithManualChangeTracking(reason, _clock, _changeTracker);
            });
        }

        [Trace]
        public async Task<int> BulkDeleteOlderThanAsync(DateTime olderThan, IProgress<ResultCountCommandProgress> progress, int commandTimeoutSeconds, CancellationToken cancel)
        {
            var helper = QueryHelper;
            using (var cmd = CreateBulkCommand())
            {
                cmd.CommandTimeout = commandTimeoutSeconds;
                cmd.CommandType = System.Data.CommandType.Text;
                // BatchDelete gets a batch size of 10000 and the Id key; the filter is a strict
                // less-than on InsertedAtUtc, so a row inserted exactly at olderThan is kept. The
                // timestamp is bound as a parameter rather than written into the SQL text.
                cmd.CommandText = helper.BatchDelete(
                    nameof(InitialLoadRequestBaseline),
                    10000,
                    "\r\nWHERE " + helper.QuoteColumn(nameof(InitialLoadRequestBaseline.InsertedAtUtc)) + " < @limitTimestamp\r\n",
                    nameof(InitialLoadRequestBaseline.Id));
                cmd.AddParameter("limitTimestamp", olderThan);

                // The count returned comes from ExecuteResultCountCommandUntilZeroResultsAsync,
                // which gets the progress reporter and cancellation token; commandTimeoutSeconds
                // applies to each execution of this command, not to the whole purge.
                return await ExecuteResultCountCommandUntilZeroResultsAsync(cmd, progress, cancel);
            }
        }
    }
}
