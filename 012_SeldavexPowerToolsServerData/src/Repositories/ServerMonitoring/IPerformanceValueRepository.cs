/*
 * Repository for PerformanceValue rows keyed by long. It offers a duplicate lookup, chart data
 * built with a scaler factory, deletes by age and per server, and an existence check for a date
 * range.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Dapper.FluentMap;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Models;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Data.Queries;
using Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring.ScalarScaling;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;
using Microsoft.Extensions.Logging;
namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    public interface IPerformanceValueRepository: IIdentifiableRepository<PerformanceValue, long>
    {
        /// <summary>
        /// Synchronous, taking a PerformanceValue and returning a PerformanceValue.
        /// </summary>
        PerformanceValue GetDuplicate(PerformanceValue performanceValue);
        /// <summary>
        /// Environment and server ids are both nullable, the ScalarValueScalerFactory and an int
        /// rounding are passed in, and processTypes and processId are optional and null by default.
        /// </summary>
        Task<PerformanceValueChartDataQueryResult> GetChartDataAsync(int? environmentId, int? serverId, ChartDateRange dateRange, PerformanceValueType performanceType, ScalarValueScalerFactory scalarValueScalerFactory, int rounding, CancellationToken cancel, ISet<TableauProcessType> processTypes = null, int? processId = null);
        Task<int> BulkDeleteOlderThanAsync(DateTime olderThan, IProgress<ResultCountCommandProgress> progress, int commandTimeoutSeconds, CancellationToken cancel);
        Task BulkDeleteByServerIdAsync(int serverId, CancellationToken cancellationToken);
        /// <summary>
        /// The only async member here without a CancellationToken, and its range is a DateRange.
        /// </summary>
        Task<bool> HasPerformanceDataBetweenDatesAsync(int environmentId, DateRange range);
    }
}
