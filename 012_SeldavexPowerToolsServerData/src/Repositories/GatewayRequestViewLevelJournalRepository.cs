/*
 * Reads and trims the view-level gateway request journal. MaxIdAsync finds the highest Id, which
 * can serve as the inclusive upper bound for FetchNextAsync. Batches read in ascending Id order
 * then stop at rows that existed when the bound was taken. The aggregate method calls a stored
 * procedure with an in-out interval array and records each returned value as a latency metric. The
 * delete method removes rows inserted before a cutoff.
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
    public class GatewayRequestViewLevelJournalRepository : ManualQueryDbContextRepository<Models.GatewayRequestViewLevelJournal, long>, IGatewayRequestViewLevelJournalRepository
    {
        private readonly IMetricsLogger _metricsLogger;

        public GatewayRequestViewLevelJournalRepository(IDbContextRepositoryArgs args, IQueryHelper queryHelper, IMetricsLogger metricsLogger) : base(args, queryHelper)
        {
            _metricsLogger = Guard.AgainstNull(metricsLogger, nameof(metricsLogger));
        }

        /// <summary>
        /// Returns up to numberToFetch rows whose Id lies between minimumId and maxId inclusive,
        /// lowest first. With minimumId 101, maxId 500 and numberToFetch 100, it returns the first
        /// 100 existing Ids from 101 upward. The next call therefore needs a minimumId above the
        /// last Id returned.
        /// </summary>
        public Task<List<Models.GatewayRequestViewLevelJournal>> FetchNextAsync(int numberToFetch, long minimumId, long maxId, CancellationToken cancel)
        {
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

            // FirstOrDefaultAsync yields 0 on an empty table, so 0 becomes null; a row whose Id
            // really is 0 also reads as null.
            if (maxId == 0)
            {
                return null;
            }

            return maxId;
        }
        
        public async Task AggregateAndDeleteProcessedEntriesAsync(TimeSpan timeout, CancellationToken cancel)
        {
            var bulkCommand = "CALL aggregate_gatewayrequestjournalentries_tableauviewsummary(@latency)";

            using (var cmd = Session.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = bulkCommand;
                // Truncating cast, so 30.9 seconds becomes 30.
                cmd.CommandTimeout = (int)timeout.TotalSeconds;
                var latencyMetricsParam = new Npgsql.NpgsqlParameter("latency", NpgsqlTypes.NpgsqlDbType.Array | NpgsqlTypes.NpgsqlDbType.Interval)
                {
                    Direction = System.Data.ParameterDirection.InputOutput,
                    Value = new TimeSpan[1]
                };
                cmd.Parameters.Add(latencyMetricsParam);

                await Session.ExecuteNonQueryAsync(cmd, cancel);

                // Each interval the procedure wrote into the in-out array is logged as one delta
                // under the view-summary aggregation metric.
                foreach (TimeSpan ttlMillis in (TimeSpan[])latencyMetricsParam.NpgsqlValue)
                {
                    _metricsLogger.RecordDelta(DeltaTypeValue.VizQLSixViewSummaryAggregationLatency, ttlMillis);
                }
            }
        }

        public async Task DeleteEntriesOlderThanAsync(DateTime olderThan, TimeSpan timeout, CancellationToken cancel)
        {
            using (var cmd = Session.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = @"
DELETE FROM gatewayrequestviewleveljournal j
where j.""InsertedAtUtc"" < @olderThan;";
                cmd.CommandTimeout = (int)timeout.TotalSeconds;
                cmd.AddParameter("olderThan", olderThan);
                await Session.ExecuteNonQueryAsync(cmd, cancel);
            }
        }
    }
}
