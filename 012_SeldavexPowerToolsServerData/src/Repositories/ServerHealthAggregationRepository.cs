/*
 * Deletes old server health aggregation rows in batches and serves two view-load chart queries for
 * an environment and date range. The delete builds its SQL through the query helper so quoting
 * follows one dialect, and binds the cutoff as a parameter. It then hands the command and a
 * progress reporter to a base-class executor and returns that executor's result count. The chart
 * methods wrap their arguments in query objects and run them through the base query executor.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Dapper;
using Microsoft.EntityFrameworkCore;
using NewRelic.Api.Agent;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Repositories
{
    public class ServerHealthAggregationRepository : ManualQueryDbContextRepository<ServerHealthAggregation, long>, IServerHealthAggregationRepository
    {
        public ServerHealthAggregationRepository(IDbContextRepositoryArgs args, IQueryHelper queryHelper) : base(args, queryHelper)
        {

        }

        /// <summary>
        /// Returns the total # of rows deleted
        /// </summary>
        [Trace]
        public async Task<int> BulkDeleteOlderThanAsync(DateTime olderThan, IProgress<ResultCountCommandProgress> progress, int commandTimeoutSeconds, CancellationToken cancel)
        {
            IQueryHelper query = QueryHelper;
            using (var cmd = CreateBulkCommand())
            {
                cmd.CommandTimeout = commandTimeoutSeconds;
                cmd.CommandType = System.Data.CommandType.Text;

                // Each execution removes at most 10000 rows whose quoted StartTimeUTC is strictly
                // before the cutoff, located through the Id column. The entity name doubles as the
                // table name.
                cmd.CommandText = query.BatchDelete(
                    nameof(ServerHealthAggregation),
                    count: 10000,
                    conditionSql:
                    $@"
WHERE {query.QuoteColumn(nameof(ServerHealthAggregation.StartTimeUTC))} < @limitTimestamp
",
                    idColumn: $@"{nameof(ServerHealthAggregation.Id)}"
                    );

                cmd.AddParameter("limitTimestamp", olderThan);

                return await ExecuteResultCountCommandUntilZeroResultsAsync(cmd, progress, cancel);
            }
        }

        public async Task<IDictionary<string, ITimeSeriesTickCollection>> SlowViewLoadRequestsChartDataAsync(int environmentId, ChartDateRange timeWindow, CancellationToken cancel)
        {
            // The result maps each string key to a time-series tick collection.
            var query = new SlowViewRequestChartDataQuery(QueryHelper, environmentId, timeWindow);
            return await ExecuteQueryAsync(query, cancel);
        }

        public async Task<ITimeSeriesTickCollection> TotalViewLoadRequestsChartDataAsync(int environmentId, ChartDateRange timeWindow, CancellationToken cancel)
        {
            var query = new TotalViewRequestChartDataQuery(QueryHelper, environmentId, timeWindow);
            return await ExecuteQueryAsync(query, cancel);
        }
    }

}
