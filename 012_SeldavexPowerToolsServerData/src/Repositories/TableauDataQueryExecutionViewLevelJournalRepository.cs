/*
 * Reads and trims the view-level Tableau data query execution journal. MaxIdAsync gives the
 * highest Id, or null when the table is empty. FetchNextAsync pages in ascending Id order between
 * an inclusive lower and upper Id. The aggregate method calls a stored procedure and logs each
 * latency interval it returns, and the delete method removes rows inserted before a cutoff. Each
 * raw command uses the repository's database session and a whole-second timeout.
 */
using Seldavex.PowerTools.Server.Common.Diagnostics;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Common.Diagnostics.MetricAttributes;

namespace Seldavex.PowerTools.Server.Data.Repositories

{
    public class TableauDataQueryExecutionViewLevelJournalRepository : DbContextRepository<Models.TableauDataQueryExecutionViewLevelJournal, long>, ITableauDataQueryExecutionViewLevelJournalRepository
    {
        private readonly IMetricsLogger _metricsLogger;
        /// <summary>
        /// Held here because the base constructor receives only args.
        /// </summary>
        private readonly IQueryHelper _queryHelper;

        public TableauDataQueryExecutionViewLevelJournalRepository(IDbContextRepositoryArgs args, IQueryHelper queryHelper, IMetricsLogger metricsLogger) : base(args)
        {
            _metricsLogger = Guard.AgainstNull(metricsLogger, nameof(metricsLogger));
            _queryHelper = Guard.AgainstNull(queryHelper, nameof(queryHelper));
        }

        public Task<List<Models.TableauDataQueryExecutionViewLevelJournal>> FetchNextAsync(int numberToFetch, long minimumId, long maxId, CancellationToken cancel)
        {
            // Both bounds are inclusive, so the next page needs a minimumId one above the last Id
            // returned, or that row is fetched twice.
            var filteredQuery = BuildQuery()
                .OrderBy(x => x.Id)
                .Where(x => x.Id >= minimumId)
                .Where(x => x.Id <= maxId)
                .Take(numberToFetch);

            return filteredQuery.ToListAsync(cancel);
        }

        public async Task<long?> MaxIdAsync(CancellationToken cancel)
        {
            var maxId = await BuildQuery()
                .OrderByDescending(t => t.Id)
                .Select(o => o.Id)
                .FirstOrDefaultAsync(cancel);

            // An empty table makes FirstOrDefaultAsync return 0, which is mapped here to null.
            if (maxId == 0)
            {
                return null;
            }

            return maxId;
        }

        public async Task AggregateAndDeleteProcessedEntriesAsync(TimeSpan timeout, CancellationToken cancel)
        {
            var bulkCommand = "CALL aggregate_queryexecutions_tableauviewsummary(@latency)";

            using (var cmd = Session.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = bulkCommand;
                // Fractional seconds are dropped, so a 59.5-second timeout becomes 59.
                cmd.CommandTimeout = (int)timeout.TotalSeconds;
                var latencyMetricsParam = new Npgsql.NpgsqlParameter("latency", NpgsqlTypes.NpgsqlDbType.Array | NpgsqlTypes.NpgsqlDbType.Interval)
                {
                    Direction = System.Data.ParameterDirection.InputOutput,
                    Value = new TimeSpan[1]
                };

                cmd.Parameters.Add(latencyMetricsParam);

                await Session.ExecuteNonQueryAsync(cmd, cancel);

                // The cast expects the procedure to return an interval array. Each element becomes
                // one delta under the VizQLSeven data query metric.
                foreach (TimeSpan ttlMillis in (TimeSpan[])latencyMetricsParam.NpgsqlValue)
                {
                    _metricsLogger.RecordDelta(DeltaTypeValue.VizQLSevenTableauDataQueryAggregationLatency, ttlMillis);
                }
            }
        }

        public async Task DeleteEntriesOlderThanAsync(DateTime olderThan, TimeSpan timeout, CancellationToken cancel)
        {
            using (var cmd = Session.CreateCommand())
            {
                // No CommandType is set, so the default Text applies; the cutoff is a bound
                // parameter.
                cmd.CommandText = @"
DELETE
FROM tableaudataqueryexecutionviewleveljournal ex
WHERE ex.""InsertedAtUtc"" < @olderThan;";
                cmd.CommandTimeout = (int)timeout.TotalSeconds;
                cmd.AddParameter("olderThan", olderThan);
                await Session.ExecuteNonQueryAsync(cmd, cancel);
            }
        }
    }
}
