/*
 * Reads and trims the query-level Tableau data query execution journal. FetchNextAsync returns
 * Id-ordered batches within an inclusive range, whose upper end can come from MaxIdAsync. The
 * aggregate method runs a stored procedure that fills an in-out interval array and logs each
 * element as a latency metric. The delete method removes rows inserted before a cutoff.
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
    public class TableauDataQueryExecutionQueryLevelJournalRepository : DbContextRepository<Models.TableauDataQueryExecutionQueryLevelJournal, long>, ITableauDataQueryExecutionQueryLevelJournalRepository
    {
        private readonly IMetricsLogger _metricsLogger;
        /// <summary>
        /// The base constructor takes only args, so the helper is null-checked and held in this
        /// class.
        /// </summary>
        private readonly IQueryHelper _queryHelper;

        public TableauDataQueryExecutionQueryLevelJournalRepository(IDbContextRepositoryArgs args, IQueryHelper queryHelper, IMetricsLogger metricsLogger) : base(args)
        {
            _metricsLogger = Guard.AgainstNull(metricsLogger, nameof(metricsLogger));
            _queryHelper = Guard.AgainstNull(queryHelper, nameof(queryHelper));
        }

        public Task<List<Models.TableauDataQueryExecutionQueryLevelJournal>> FetchNextAsync(int numberToFetch, long minimumId, long maxId, CancellationToken cancel)
        {
            // Ordering comes before Take so the batch holds the lowest Ids in range. For example,
            // minimumId 1, maxId 50 and numberToFetch 20 return Ids 1 to 20 when all exist.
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

            // Zero is what FirstOrDefaultAsync returns on an empty table, and it is reported as
            // null.
            if (maxId == 0)
            {
                return null;
            }

            return maxId;
        }

        public async Task AggregateAndDeleteProcessedEntriesAsync(TimeSpan timeout, CancellationToken cancel)
        {
            var bulkCommand = "CALL aggregate_queryexecutions_tableaudataquerysummary(@latency)";

            using (var cmd = Session.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = bulkCommand;
                cmd.CommandTimeout = (int)timeout.TotalSeconds;
                // A one-element interval[] is sent as InputOutput, and the procedure's replacement
                // array is read back from NpgsqlValue.
                var latencyMetricsParam = new Npgsql.NpgsqlParameter("latency", NpgsqlTypes.NpgsqlDbType.Array | NpgsqlTypes.NpgsqlDbType.Interval)
                {
                    Direction = System.Data.ParameterDirection.InputOutput,
                    Value = new TimeSpan[1]
                };

                cmd.Parameters.Add(latencyMetricsParam);

                await Session.ExecuteNonQueryAsync(cmd, cancel);

                foreach (TimeSpan ttlMillis in (TimeSpan[])latencyMetricsParam.NpgsqlValue)
                {
                    _metricsLogger.RecordDelta(DeltaTypeValue.VizQLThreeTableauDataQueryAggregationLatency, ttlMillis);
                }
            }
        }

        public async Task DeleteEntriesOlderThanAsync(DateTime olderThan, TimeSpan timeout, CancellationToken cancel)
        {
            using (var cmd = Session.CreateCommand())
            {
                // CommandType stays at its Text default. Rows inserted exactly at olderThan
                // survive the strict comparison.
                cmd.CommandText = @"
DELETE
FROM tableaudataqueryexecutionqueryleveljournal ex
WHERE ex.""InsertedAtUtc"" < @olderThan;";
                cmd.CommandTimeout = (int)timeout.TotalSeconds;
                cmd.AddParameter("olderThan", olderThan);
                await Session.ExecuteNonQueryAsync(cmd, cancel);
            }
        }
    }
}
