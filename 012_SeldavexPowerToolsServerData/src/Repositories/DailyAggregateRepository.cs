/*
 * Reads and bulk-deletes daily aggregate rows. Container-and-date and date-range lookups go
 * through the LINQ query builder. Deletions use hand-built SQL from the query helper: the helper's
 * BatchDelete wraps a WHERE clause into a statement that removes rows in batches, keyed on the Id
 * column. The command is then run through the result-count executor with a cancellation token. The
 * environment delete reaches aggregates through their container and that container's site. The
 * age-based delete also takes a timeout and reports progress.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NewRelic.Api.Agent;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;

using Seldavex.PowerTools.Server.Data.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories
{
    public class DailyAggregateRepository : ManualQueryDbContextRepository<DailyAggregate, long>, IDailyAggregateRepository
    {

        public DailyAggregateRepository(IDbContextRepositoryArgs args, IQueryHelper queryHelper)
            : base(args, queryHelper)
        {
        }

        public DailyAggregate GetByContainerAndDate(long tableauContainerId, DateTime date)
        {
            // Matches DateUtc by exact equality, so the date passed must equal the stored value
            // exactly.
            var query = BuildQuery().Where(a => a.ContainerId == tableauContainerId).Where(a => a.DateUtc == date);

            // Returns null when nothing matches; throws if two aggregates exist for the same
            // container and date.
            return GetResults(query).SingleOrDefault();
        }

        public IList<DailyAggregate> GetByDateRange(DateRange dateRangeUTC, params Func<IQueryable<DailyAggregate>, IQueryable<DailyAggregate>>[] eagerLoading)
        {
            // Both ends of the range are inclusive. For example, a range from the 1st to the 3rd
            // returns rows dated the 1st, 2nd and 3rd.
            var query = BuildQuery(eagerLoading).Where(a => a.DateUtc >= dateRangeUTC.StartDate && a.DateUtc <= dateRangeUTC.EndDate);

            return GetResults(query).ToList();
        }

        public IList<DailyAggregate> GetByDateRangeForEnvironments(DateRange dateRangeUTC, int[] environmentIds, params Func<IQueryable<DailyAggregate>, IQueryable<DailyAggregate>>[] eagerLoading)
        {
            var query = BuildQuery(eagerLoading)
                .Where(a => a.DateUtc >= dateRangeUTC.StartDate && a.DateUtc <= dateRangeUTC.EndDate)
                .Where(a => environmentIds.Contains(a.Container.Site.EnvironmentId));

            return GetResults(query).ToList();
        }

        /// <summary>
        /// Bulk delete all <see cref="DailyAggregate" />s that are for the given environment id.
        /// </summary>
        [Trace]
        public async Task BulkDeleteByEnvironmentIdAsync(int environmentId, CancellationToken cancel)
        {
            var queryHelper = this.QueryHelper;
            using (var cmd = CreateBulkCommand())
            {
                cmd.CommandType = CommandType.Text;
                // The subquery collects every container whose site belongs to the environment.
                // Aggregates are deleted by ContainerId, at most 1000 per batch.
                cmd.CommandText = queryHelper.BatchDelete(
                    "DailyAggregate",
                    1000,    // Delete in batches of 1000
                    $@"
WHERE {queryHelper.QuoteColumn("ContainerId")} IN (
    SELECT {queryHelper.QuoteColumnWithPrefix("c", "Id")}
    FROM {queryHelper.QuoteTable("TableauContainer")} as c
    JOIN {queryHelper.QuoteTable("TableauSite")} as s on {queryHelper.QuoteColumnWithPrefix("c", "SiteId")} = {queryHelper.QuoteColumnWithPrefix("s", "Id")}
    WHERE {queryHelper.QuoteColumnWithPrefix("s", "EnvironmentId")} = @envId
)
",
                    "Id");

                // The name must match the @envId placeholder in the SQL text above.
                cmd.AddParameter("envId", environmentId);

                await ExecuteResultCountCommandUntilZeroResultsAsync(cmd, cancel);
            }

        }

        /// <summary>
        /// Bulk delete all <see cref="DailyAggregate" />s that are older than the given DateTime.
        /// </summary>
        [Trace]
        public async Task<int> BulkDeleteOlderThanAsync(DateTime olderThan, IProgress<ResultCountCommandProgress> progress, int commandTimeoutSeconds, CancellationToken cancellationToken)
        {
            var queryHelper = this.QueryHelper;
            using (var cmd = CreateBulkCommand())
            {
                // Set per call, because deleting by age can cover far more rows than one
                // environment holds.
                cmd.CommandTimeout = commandTimeoutSeconds;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = queryHelper.BatchDelete(
                    "DailyAggregate",
                    10000,    // Delete in batches of 10,000
                    @"
WHERE " + queryHelper.QuoteColumn("DateUtc") + @" < @olderThan
",
                    "Id");

                cmd.AddParameter("olderThan", olderThan);

                // Returns the count produced by the executor and passes progress reports through
                // to the caller.
                return await ExecuteResultCountCommandUntilZeroResultsAsync(cmd, progress, cancellationToken);
            }
        }

    }
}
