using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using System;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Common;

namespace Seldavex.PowerTools.Server.Data.Repositories
{
    /// <summary>
    /// Contains repositories that work on aggregated data from server healths
    /// </summary>
    public interface IServerHealthAggregationRepository
    {
        /// <summary>
        /// Deletes journal entries older than the specified date after doing any
        /// necessary processing.
        /// </summary>
        /// <param name="olderThan">The older than.</param>
        /// <param name="commandTimeoutSeconds">The command timeout seconds.</param>
        /// <param name="cancel">The cancel.</param>
        Task<int> BulkDeleteOlderThanAsync(DateTime olderThan, IProgress<ResultCountCommandProgress> progress, int commandTimeoutSeconds, CancellationToken cancel);

        /// <summary>
        /// Returns latency info for time chart window given the following parameters
        /// </summary>
        /// <param name="environmentId">The Environment ID</param>
        /// <param name="timeWindow">The calculated time window</param>
        /// <param name="cancel">The cancellation token</param>
        Task<IDictionary<string, ITimeSeriesTickCollection>> SlowViewLoadRequestsChartDataAsync(int environmentId, ChartDateRange timeWindow, CancellationToken cancel);

        /// <summary>
        /// Calculates latency chart data for total view load requests
        /// </summary>
        /// <param name="environmentId">The Environment ID</param>
        /// <param name="timeWindow">The calculated time window</param>
        /// <param name="cancel">The cancellation token</param>
        Task<ITimeSeriesTickCollection> TotalViewLoadRequestsChartDataAsync(int environmentId, ChartDateRange timeWindow, CancellationToken cancel);
    }
}
