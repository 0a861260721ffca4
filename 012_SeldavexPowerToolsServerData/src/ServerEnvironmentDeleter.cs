/*
 * Removes what is recorded for one server environment: either only its data, or its data plus the
 * environment row itself. Both paths read the environment's server IDs once and hand each server
 * to IServerDeleter in turn. They then run a shared, fixed sequence of per-environment bulk
 * deletes over twelve repositories, and finally save the environment repository's session. Every
 * step is awaited before the next one starts. Any failure is rethrown as a plain Exception naming
 * the environment.
 */
namespace Seldavex.PowerTools.Server.Data
{
    using System;
    using System.Diagnostics;
    using System.Threading;
    using System.Threading.Tasks;
    using Microsoft.Extensions.Logging;
    using NewRelic.Api.Agent;
    using Seldavex.PowerTools.Server.Data.Repositories;
    using Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring;

    public class ServerEnvironmentDeleter : IServerEnvironmentDeleter
    {
        private readonly ITableauTaskRepository _taskRepo;
        private readonly ITableauScheduleRepository _scheduleRepo;
        private readonly IServerEnvironmentRepository _envRepo;
        private readonly IServerDeleter _serverDeleter;
        private readonly ITempRequestViewRepository _tempRequestViewRepo;
        private readonly IVizQLSessionRepository _vizqlSessionRepo;
        private readonly IDailyAggregateRepository _dailyAggRepo;
        private readonly ITableauDataQueryRepository _queryRepo;
        private readonly ITableauDataSourceRepository _dataSourceRepo;
        private readonly ITableauViewRepository _tabViewRepo;
        private readonly ITableauWorkbookRepository _tabWorkbookRepo;
        private readonly ITableauContainerRepository _tabContainerRepo;
        private readonly ITableauSiteRepository _tabSiteRepo;
        private readonly IIncidentRepository _incidentRepo;
        private readonly ILogger _logger;

        public ServerEnvironmentDeleter(
            IServerDeleter serverDeleter,
            IServerEnvironmentRepository envRepo,
            ITempRequestViewRepository tempRequestViewRepo,
            IVizQLSessionRepository vizqlSessionRepo,
            IDailyAggregateRepository dailyAggRepo,
            ITableauDataQueryRepository queryRepo,
            ITableauDataSourceRepository dataSourceRepo,
            ITableauViewRepository tabViewRepo,
            ITableauWorkbookRepository tabWorkbookRepo,
            ITableauContainerRepository tabContainerRepo,
            ITableauSiteRepository tabSiteRepo,
            IIncidentRepository incidentRepo,
            ITableauTaskRepository taskRepo,
            ITableauScheduleRepository scheduleRepo,
            ILoggerFactory loggerFactory)
        {
            // The logger factory is checked up front because it is used at once to create the
            // logger.
            Guard.AgainstNull(loggerFactory, nameof(loggerFactory));

            _serverDeleter = Guard.AgainstNull(serverDeleter, nameof(serverDeleter));
            _envRepo = Guard.AgainstNull(envRepo, nameof(envRepo));
            _tempRequestViewRepo = Guard.AgainstNull(tempRequestViewRepo, nameof(tempRequestViewRepo));
            _vizqlSessionRepo = Guard.AgainstNull(vizqlSessionRepo, nameof(vizqlSessionRepo));
            _dailyAggRepo = Guard.AgainstNull(dailyAggRepo, nameof(dailyAggRepo));
            _queryRepo = Guard.AgainstNull(queryRepo, nameof(queryRepo));
            _dataSourceRepo = Guard.AgainstNull(dataSourceRepo, nameof(dataSourceRepo));
            _tabViewRepo = Guard.AgainstNull(tabViewRepo, nameof(tabViewRepo));
            _tabWorkbookRepo = Guard.AgainstNull(tabWorkbookRepo, nameof(tabWorkbookRepo));
            _tabContainerRepo = Guard.AgainstNull(tabContainerRepo, nameof(tabContainerRepo));
            _tabSiteRepo = Guard.AgainstNull(tabSiteRepo, nameof(tabSiteRepo));
            _incidentRepo = Guard.AgainstNull(incidentRepo, nameof(incidentRepo));
            _scheduleRepo = scheduleRepo;
            _taskRepo = taskRepo;
            _logger = loggerFactory.CreateLogger<ServerEnvironmentDeleter>();
        }

        /// <summary>
        /// Clears the environment's data but keeps the environment row; the servers are handled by
        /// IServerDeleter.DeleteDataAsync rather than DeleteAsync.
        /// </summary>
        [Trace]
        public async Task DeleteDataAsync(int environmentId, CancellationToken cancel = default(CancellationToken))
        {
            try
            {
                _logger.LogInformation(
                    PTEventId.DeleteEnvironmentDataStarted,
                    "Starting deletion of data associated with environment ID {environmentId}",
                    environmentId);

                // The server ID list is read once before the loop. Servers are then processed one
                // at a time, each finishing before the next begins.
                var serverIds = _envRepo.GetServerIds(environmentId);
                foreach (var serverId in serverIds)
                {
                    await _serverDeleter.DeleteDataAsync(serverId, cancel);
                }

                // The environment-scoped tables are cleared only after every server has been
                // handled.
                await DeleteEnvDataAsync(environmentId, cancel);
                // SaveChangesAsync runs once at the end, so it is never reached if any earlier
                // step throws.
                await _envRepo.Session.SaveChangesAsync(cancel);

                _logger.LogInformation(
                    PTEventId.DeleteEnvironmentDataEnded,
                    "Finished deleting data associated with environment ID {environmentId}",
                    environmentId);
            }
            catch (Exception e)
            {
                // Every exception, including cancellation, is wrapped in a plain Exception.
                // Callers therefore see OperationCanceledException only as the inner exception.
                throw new Exception($"Error deleting data associated with environment ID {environmentId}", e);
            }
        }

        /// <summary>
        /// Deletes the servers, the environment-scoped data and then the environment row itself,
        /// timing the whole run for the closing log entry.
        /// </summary>
        [Trace]
        public async Task DeleteAsync(int environmentId, CancellationToken cancel = default(CancellationToken))
        {
            // The stopwatch starts before the try so that the catch block can report how long the
            // deletion ran before failing.
            var timer = Stopwatch.StartNew();
            try
            {
                _logger.LogInformation(
                    PTEventId.DeleteEnvironmentStarted,
                    "Starting deletion of environment ID {environmentId}",
                    environmentId);

                var serverIds = _envRepo.GetServerIds(environmentId);
                foreach (var serverId in serverIds)
                {
                    await _serverDeleter.DeleteAsync(serverId, cancel);
                }

                await DeleteEnvDataAsync(environmentId, cancel);
                // The environment row is deleted only after its servers and its scoped data are
                // gone.
                await _envRepo.DeleteAsync(environmentId, cancel);
                await _envRepo.Session.SaveChangesAsync(cancel);

                // The timer is stopped before logging, so the logged elapsed time covers only the
                // deletion work.
                timer.Stop();
                _logger.LogInformation(
                    PTEventId.DeleteEnvironmentEnded,
                    "Finished deleting environment ID {environmentId} in {elapsed}",
                    environmentId, timer.Elapsed);
            }
            catch (Exception e)
            {
                // On failure the timer is still running, and its current elapsed value goes into
                // the message.
                throw new Exception($"Error deleting environment ID {environmentId} after {timer.Elapsed}", e);
            }
        }

        /// <summary>
        /// Runs one bulk delete per repository in a fixed order. Sites come last, after the views,
        /// workbooks and containers listed before them. Moving a call changes which rows still
        /// exist when each later delete runs.
        /// </summary>
        [Trace]
        private async Task DeleteEnvDataAsync(int environmentId, CancellationToken cancel)
        {
            await _tempRequestViewRepo.BulkDeleteByEnvironmentIdAsync(environmentId, cancel);
            await _incidentRepo.BulkDeleteByEnvironmentIdAsync(environmentId, cancel);
            await _vizqlSessionRepo.BulkDeleteByEnvironmentIdAsync(environmentId, cancel);
            await _dailyAggRepo.BulkDeleteByEnvironmentIdAsync(environmentId, cancel);
            await _queryRepo.BulkDeleteByEnvironmentIdAsync(environmentId, cancel);
            await _taskRepo.BulkDeleteByEnvironmentIdAsync(environmentId, cancel);
            await _scheduleRepo.BulkDeleteByEnvironmentIdAsync(environmentId, cancel);
            await _dataSourceRepo.BulkDeleteByEnvironmentIdAsync(environmentId, cancel);
            await _tabViewRepo.BulkDeleteByEnvironmentIdAsync(environmentId, cancel);
            await _tabWorkbookRepo.BulkDeleteByEnvironmentIdAsync(environmentId, cancel);
            await _tabContainerRepo.BulkDeleteByEnvironmentIdAsync(environmentId, cancel);
            await _tabSiteRepo.BulkDeleteByEnvironmentIdAsync(environmentId, cancel);
        }
    }
}
