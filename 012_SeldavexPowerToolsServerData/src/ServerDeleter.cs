/*
 * Removes a server and everything stored for it. DeleteAsync first deletes the server's agents,
 * then calls DeleteDataAsync, which bulk-deletes each repository's rows for that server ID one
 * call after another. It then deletes the server row and saves the repository session. Both
 * methods log start and finish under their own event IDs. Each rethrows any failure as a plain
 * Exception that names the server ID and keeps the original as InnerException.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using NewRelic.Api.Agent;
using Seldavex.PowerTools.Server.Data.Repositories;
using Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data
{
    public class ServerDeleter : IServerDeleter
    {
        private readonly IServerRepository _serverRepo;
        private readonly ITempProtocolConstructRepository _tempProtocolRepo;
        private readonly IIncidentRepository _incidentRepo;
        private readonly ITempHardwareTriggerStateRepository _tempHardwareTriggerStateRepo;
        private readonly IPerformanceValueRepository _perfValueRepo;
        private readonly IHyperQueryExecutionRepository _hyperQueryExecutionRepo;
        private readonly ITableauBackgroundJobRepository _backgroundJobRepo;
        private readonly ITableauDataQueryExecutionRepository _queryExecRepo;
        private readonly IGatewayRequestRepository _gatewayReqRepo;
        private readonly ITableauProcessHistoryRepository _processHistoryRepo;
        private readonly ITableauProcessStatusHistoryRepository _processStatusHistoryRepo;
        private readonly IVizQLSessionRepository _vizqlSessionRepo;
        private readonly ITempBeginQueryRepository _beginQueryRepo;
        private readonly IAgentRepository _agentRepo;
        private readonly ILogger _logger;

        public ServerDeleter(IServerRepository serverRepo, ITempProtocolConstructRepository tempProtocolRepo,
            IIncidentRepository incidentRepo, ITempHardwareTriggerStateRepository tempHardwareTriggerStateRepo,
            IPerformanceValueRepository perfValueRepo, IHyperQueryExecutionRepository hyperQueryExecutionRepo,
            ITableauBackgroundJobRepository backgroundJobRepo, ITableauDataQueryExecutionRepository queryExecRepo,
            IGatewayRequestRepository gatewayReqRepo, ITableauProcessHistoryRepository processHistoryRepo,
            ITableauProcessStatusHistoryRepository processStatusHistoryRepo,
            IVizQLSessionRepository vizqlSessionRepo,
            ITempBeginQueryRepository beginQueryRepo,
            IAgentRepository agentRepo,
            ILoggerFactory loggerFactory)
        {
            _serverRepo = serverRepo;
            _tempProtocolRepo = tempProtocolRepo;
            _incidentRepo = incidentRepo;
            _tempHardwareTriggerStateRepo = tempHardwareTriggerStateRepo;
            _perfValueRepo = perfValueRepo;
            _hyperQueryExecutionRepo = hyperQueryExecutionRepo;
            _backgroundJobRepo = backgroundJobRepo;
            _queryExecRepo = queryExecRepo;
            _gatewayReqRepo = gatewayReqRepo;
            _processHistoryRepo = processHistoryRepo;
            _processStatusHistoryRepo = processStatusHistoryRepo;
            _vizqlSessionRepo = vizqlSessionRepo;
            _beginQueryRepo = beginQueryRepo;
            _agentRepo = agentRepo;
            // The logger is created from the factory under the ServerDeleter category and is used
            // for the start and finish messages.
            _logger = loggerFactory.CreateLogger<ServerDeleter>();
        }

        /// <summary>
        /// Marks the method for transaction tracing by the monitoring agent API.
        /// </summary>
        [Trace]
        public async Task DeleteDataAsync(int serverId, CancellationToken cancel)
        {
            try
            {
                _logger.LogInformation(PTEventId.DeleteServerDataStarted, "Starting deletion of data associated with server ID {serverId}", serverId);

                // Delete probes
                await _tempProtocolRepo.BulkDeleteByServerIdAsync(serverId, cancel);
                // Each await finishes before the next starts, so a failure stops the sequence and
                // leaves later tables untouched. Rows already removed by earlier calls are not
                // restored here.
                await _tempHardwareTriggerStateRepo.BulkDeleteByServerIdAsync(serverId, cancel);
                await _perfValueRepo.BulkDeleteByServerIdAsync(serverId, cancel);
                await _hyperQueryExecutionRepo.BulkDeleteByServerIdAsync(serverId, cancel);
                await _backgroundJobRepo.BulkDeleteByServerIdAsync(serverId, cancel);
                await _queryExecRepo.BulkDeleteByServerIdAsync(serverId, cancel);
                await _gatewayReqRepo.BulkDeleteByServerIdAsync(serverId, cancel);
                await _vizqlSessionRepo.BulkDeleteByServerIdAsync(serverId, cancel);
                await _incidentRepo.BulkDeleteByServerIdAsync(serverId, cancel);
                await _beginQueryRepo.BulkDeleteByServerIdAsync(serverId, cancel);

                // Delete PRF data
                await _processHistoryRepo.BulkDeleteByServerIdAsync(serverId, cancel);
                await _processStatusHistoryRepo.BulkDeleteByServerIdAsync(serverId, cancel);

                _logger.LogInformation(PTEventId.DeleteServerDataEnded, "Finished deleting data associated with server ID {serverId}", serverId);
            }
            catch (Exception ex)
            {
                // Every exception, a cancellation included, is wrapped, so callers see the
                // original only as InnerException. When called from DeleteAsync, it is wrapped a
                // second time.
                throw new Exception($"Error deleting data associated with server ID {serverId}", ex);
            }
        }

        [Trace]
        public async Task DeleteAsync(int serverId, CancellationToken cancel)
        {
            // Started before the try so that the elapsed time is available to both the success log
            // and the error message.
            var timer = Stopwatch.StartNew();
            try
            {
                // Agents go first and the data next; the server row is removed last, after every
                // step keyed by its ID.
                _logger.LogInformation(PTEventId.DeleteServerStarted, "Starting deletion of server ID {serverId}", serverId);

                // Delete agents
                _agentRepo.DeleteForServer(serverId);

                // Delete data
                await DeleteDataAsync(serverId, cancel);

                // Delete the server
                await _serverRepo.DeleteAsync(serverId, cancel);
                // The server deletion is saved through the repository's session here. If
                // DeleteDataAsync throws, this save is never reached.
                await _serverRepo.Session.SaveChangesAsync(cancel);

                timer.Stop();
                _logger.LogInformation(PTEventId.DeleteServerEnded, "Finished deleting server ID {serverId} in {elapsed}", serverId, timer.Elapsed);
            }
            catch (Exception ex)
            {
                // The message carries the elapsed TimeSpan at the point of failure, so a slow
                // partial deletion shows how far it ran before the error.
                throw new Exception($"Error deleting server ID {serverId} after {timer.Elapsed}", ex);
            }
        }
    }
}
