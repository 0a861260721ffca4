/*
 * Reads and deletes PerformanceValue rows. The private helpers compose LINQ queries: the server
 * and environment variants filter by an inclusive time range, and the overloads taking a
 * PerformanceValueType narrow those same queries by type. Public members find a duplicate sample,
 * run the chart query object, check whether an environment has data in a range, and bulk delete
 * rows through raw SQL built by the query helper.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Models;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;
using Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring.ScalarScaling;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    public class PerformanceValueRepository : ManualQueryDbContextRepository<PerformanceValue, long>, IPerformanceValueRepository
    {
        private readonly ILogger<PerformanceValueRepository> _logger;

        public PerformanceValueRepository(IDbContextRepositoryArgs args, IQueryHelper queryHelper, ILogger<PerformanceValueRepository> logger) : base(args, queryHelper)
        {
            _logger = Guard.AgainstNull(logger, nameof(logger));
        }

        #region Helpers

        /// <summary>
        /// Both ends of the range are inclusive, and associationsToLoad is passed through to
        /// BuildQuery for eager loading.
        /// </summary>
        private IQueryable<PerformanceValue> BuildServerTimeRangeQuery(int serverId, DateRange dateRange, params Func<IQueryable<PerformanceValue>, IQueryable<PerformanceValue>>[] associationsToLoad)
        {
            return BuildQuery(associationsToLoad)
                .Where(x => x.ServerId == serverId)
                .Where(x => dateRange.StartDate <= x.TimestampUtc && x.TimestampUtc <= dateRange.EndDate);
        }

        /// <summary>
        /// Joining to the servers of the environment keeps only values whose ServerId belongs to
        /// it, and the projection returns the performance value side. The time range is inclusive
        /// at both ends.
        /// </summary>
        private IQueryable<PerformanceValue> BuildEnvironmentTimeRangeQuery(int environmentId, DateRange dateRange)
        {
            var serversQuery = Context.Set<Models.Server>()
                .Where(x => x.ServerEnvironmentId == environmentId);

            return this.BuildQuery()
                .Join(serversQuery, p => p.ServerId, s => s.Id, (p, s) => p)
                .Where(x => x.TimestampUtc >= dateRange.StartDate && x.TimestampUtc <= dateRange.EndDate);
        }
        private IQueryable<PerformanceValue> BuildServerTimeRangeQuery(int serverId, PerformanceValueType type, DateRange dateRange, params Func<IQueryable<PerformanceValue>, IQueryable<PerformanceValue>>[] associationsToLoad)
        {
            return BuildServerTimeRangeQuery(serverId, dateRange, associationsToLoad)
                .Where(x => x.Type == type);
        }

        private IQueryable<PerformanceValue> BuildEnvironmentTimeRangeQuery(int environmentId, PerformanceValueType type, DateRange dateRange)
        {
            return BuildEnvironmentTimeRangeQuery(environmentId, dateRange)
                .Where(x => x.Type == type);
        }

        /// <summary>
        /// Keeps only rows not tied to a CPU core, network adapter or Tableau process, meaning
        /// whole-server totals.
        /// </summary>
        private IQueryable<PerformanceValue> WhereOnlyTotals(IQueryable<PerformanceValue> q)
        {
            return q.Where(pv => pv.CpuCoreNumber   == null
                                 && pv.ServerNetworkAdapterId == null
                                 && pv.TableauProcessId == null);
        }
        #endregion

        #region IPerformanceValueRepository Members

        public PerformanceValue GetDuplicate(PerformanceValue performanceValue)
        {
            // A duplicate shares server, process id, type and exact timestamp.
            IQueryable<PerformanceValue> query = BuildQuery()
                .Where(x => x.ServerId == performanceValue.ServerId
                            && x.TableauProcessId == performanceValue.TableauProcessId
                            && x.Type == performanceValue.Type
                            && x.TimestampUtc == performanceValue.TimestampUtc);

            // Only Core and ServerNetworkAdapter types add a further key. Other types match
            // without regard to core number or adapter id.
            switch (performanceValue.Type)
            {
                case PerformanceValueType.Core:
                    query = query.Where(pv => pv.CpuCoreNumber == performanceValue.CpuCoreNumber);
                    break;
                case PerformanceValueType.ServerNetworkAdapter:
                    query = query.Where(pv => pv.ServerNetworkAdapterId == performanceValue.ServerNetworkAdapterId);
                    break;
            }

            // Returns the first match, or null when none exists.
            return GetResults(query).FirstOrDefault();
        }

        public async Task<PerformanceValueChartDataQueryResult> GetChartDataAsync(int? environmentId, int? serverId, ChartDateRange dateRange, PerformanceValueType performanceType, ScalarValueScalerFactory scalarValueScalerFactory, int rounding, CancellationToken cancel, ISet<TableauProcessType> processTypes = null, int? processId = null)
        {
            // The query object carries every filter plus the scaler factory and rounding used to
            // shape the result.
            var query = new PerformanceValueChartDataQuery(QueryHelper, environmentId, serverId, dateRange, performanceType, scalarValueScalerFactory, rounding, processId, _logger);

            // A null set adds no process types; otherwise each type is copied into the query's own
            // collection.
            if (processTypes != null)
            {
                foreach (var item in processTypes)
                {
                    query.ProcessTypes.Add(item);
                }
            }

            return await base.ExecuteQueryAsync(query, cancel);
        }

        [NewRelic.Api.Agent.Trace]
        public async Task<int> BulkDeleteOlderThanAsync(DateTime olderThan, IProgress<ResultCountCommandProgress> progress, int commandTimeoutSeconds, CancellationToken cancel)
        {
            var        helper = QueryHelper;
            using (var cmd    = CreateBulkCommand())
            {
                // The caller's timeout applies to the command, which may be executed more than
                // once.
                cmd.CommandTimeout = commandTimeoutSeconds;
                cmd.CommandType    = CommandType.Text;
                // The helper builds a batched delete of at most 10,000 rows per batch, keyed on
                // Id. It targets rows whose quoted TimestampUtc column is strictly earlier than
                // the @limitTimestamp parameter, so a row stamped exactly at olderThan is kept.
                cmd.CommandText    = helper.BatchDelete(nameof(PerformanceValue), 10_000, $"WHERE {helper.QuoteColumn(nameof(PerformanceValue.TimestampUtc))} < @limitTimestamp", nameof(PerformanceValue.Id));

                // The cutoff goes in as a parameter rather than being written into the SQL text.
                cmd.AddParameter("limitTimestamp", olderThan);

                // The returned count comes from the helper that executes the command and reports
                // progress.
                return await ExecuteResultCountCommandUntilZeroResultsAsync(cmd, progress, cancel);
            }
        }

        [NewRelic.Api.Agent.Trace]
        public async Task BulkDeleteByServerIdAsync(int serverId, CancellationToken cancellationToken)
        {
            var helper = QueryHelper;

            using (var cmd = CreateBulkCommand())
            {
                cmd.CommandType = CommandType.Text;
                // Same batched delete as above, but it matches every row of one server through the
                // @serverId parameter. No timeout is set here, and no progress is reported.
                cmd.CommandText = helper.BatchDelete(nameof(PerformanceValue), 10_000, $"WHERE {helper.QuoteColumn(nameof(PerformanceValue.ServerId))} = @serverId", nameof(PerformanceValue.Id));

                cmd.AddParameter("serverId", serverId);

                // The deleted-row count is discarded, because this method returns no value.
                await ExecuteResultCountCommandUntilZeroResultsAsync(cmd, cancellationToken);
            }
        }

        public async Task<bool> HasPerformanceDataBetweenDatesAsync(int environmentId, DateRange range)
        {
            // Both bounds go through EnsureUtcKind before being compared with TimestampUtc, and
            // both ends are inclusive. The environment is reached through each value's Server
            // navigation.
            return await this.BuildQuery().AnyAsync(x => x.Server.ServerEnvironmentId == environmentId
                                                         && x.TimestampUtc >= range.StartDate.EnsureUtcKind()
                                                         && x.TimestampUtc <= range.EndDate.EnsureUtcKind());
        }

        #endregion
    }
}
