/*
 * Polls the TSM processes and compares their PIDs with the PIDs the collector cached, then
 * publishes Started and Stopped messages for the differences. Nothing runs until the collector has
 * finished its first pass. A started PID gets a Started message only when it resolves to a process
 * definition configured on this server and no other live process already holds that service key.
 * Ended PIDs are looked up in the process cache, published as Stopped, then removed from the
 * cache. Every exception is logged by an exception filter and still propagates to the caller.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Server.Agent.Background.Logging.ServerMonitoring.Process;
using Seldavex.PowerTools.Server.Agent.Background.Processes;
using Seldavex.PowerTools.Server.Agent.Background.ServerMonitoring;
using Seldavex.PowerTools.Server.Agent.Configuration;
using Seldavex.PowerTools.Server.Agent.Processes;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Background.Processing;
using Seldavex.PowerTools.Server.Common.Messaging;
using Seldavex.PowerTools.Server.Common.Messaging.ServerMonitoring;
using Seldavex.PowerTools.Server.Common.Models;


namespace Seldavex.PowerTools.Server.Agent.Background.Tasks
{
    public class SeldavexProcessWatcherTask : IBackgroundTask
    {
        private readonly ILogger                       _log;
        private readonly ITsmProcessCollector          _tsmProcessCollector;
        /// <summary>
        /// Maps both PIDs and service keys to cache items; starts write to it and ends remove from
        /// it.
        /// </summary>
        private readonly ISeldavexProcessCache          _processCache;
        private readonly ITableauAgentEnvironment      _agentEnvironment;
        private readonly IMessageQueueClient           _messageQueue;
        private readonly IAgentSettings                _agentSettings;


        public SeldavexProcessWatcherTask(ITsmProcessCollector tsmProcessCollector, ISeldavexProcessCache processCache, IAgentSettings agentSettings, ITableauAgentEnvironment agentEnvironment, IMessageQueueClient messageQueue, ILogger logger)
        {
            _tsmProcessCollector = Guard.AgainstNull(tsmProcessCollector, nameof(tsmProcessCollector));
            _processCache        = Guard.AgainstNull(processCache, nameof(processCache));
            _agentSettings       = Guard.AgainstNull(agentSettings, nameof(agentSettings));
            _agentEnvironment    = Guard.AgainstNull(agentEnvironment, nameof(agentEnvironment));
            _messageQueue        = Guard.AgainstNull(messageQueue, nameof(messageQueue));
            _log                 = Guard.AgainstNull(logger, nameof(logger));
        }


        public async Task ProcessAsync(IBackgroundTaskProcessingContext ctx, CancellationToken cancel)
        {
            try
            {
                // Without an initialized cache every active PID would look newly started, so the
                // poll is skipped entirely.
                var (isCacheInitialized, cachedTsmProcessIds) = _tsmProcessCollector.GetCachedProcessIds();
                if (!isCacheInitialized)
                {
                    _log.LogTrace("Skipping process watcher task - TSM process collector hasn't completed first run on Agent startup.");
                    return;
                }

                var activeProcesses = await _tsmProcessCollector.GetProcessesAsync(cancel);

                var activeTsmProcessIds = activeProcesses.Select(x => x.ProcessId).ToImmutableHashSet();

                // With cached {10, 11} and active {11, 12}, ended is [10] and started is [12].
                var endedProcessIds = cachedTsmProcessIds.Except(activeTsmProcessIds).ToImmutableArray();
                var startedProcessIds = activeTsmProcessIds.Except(cachedTsmProcessIds).ToImmutableArray();

                if (!endedProcessIds.Any() && !startedProcessIds.Any())
                {
                    _log.LogDebug("No process changes since last poll.");
                    return;
                }

                // Sized for the worst case, where every change produces a task.
                var processStartOrEndTask = new List<Task>(startedProcessIds.Length + endedProcessIds.Length);

                if (startedProcessIds.Any())
                {
                    foreach (var pid in startedProcessIds)
                    {
                        // Single is safe here because startedProcessIds came from the same
                        // activeProcesses list; it throws if two entries share a PID.
                        var process = activeProcesses.Single(p => p.ProcessId == pid);
                        // Returns null when the process is on the ignore list, has an unknown or
                        // ignored type, or is not configured here; such processes are skipped
                        // without a message.
                        var tsmProcessDefinition = LookupProcessDefinition(process);

                        if (tsmProcessDefinition != null)
                        {
                            // If the service key already maps to a PID that is still active, this
                            // start is a duplicate and is only logged; a stale or missing mapping
                            // is overwritten by Set and announced.
                            if (_processCache.TryGetPid(new SeldavexProcessKey(tsmProcessDefinition), out var cachedPid) && activeTsmProcessIds.Contains(cachedPid))
                            {
                                _log.LogInformation("Ignoring process startup for {procName} - a process for service ({type}:{index}) is already running.", process.Name, tsmProcessDefinition.Type, tsmProcessDefinition.Index);
                            }
                            else
                            {
                                var processCacheItem = _processCache.Set(tsmProcessDefinition, process);
                                processStartOrEndTask.Add(SendProcessStartMessageAsync(processCacheItem.ToProcessDetails(), cancel));
                            }
                        }
                    }
                }

                // we need to remove old processes from the cache
                // compare lists of processed last time to new list
                // if not in new list, process has terminated
                // lookup termination time and alert
                foreach (var pid in endedProcessIds)
                    processStartOrEndTask.Add(HandleProcessEnded(pid, cancel));

                // Start messages and end handlers run concurrently; if any of them faults, the
                // exception reaches the filter below.
                await Task.WhenAll(processStartOrEndTask);

                // The count covers the Started messages sent and the ended PIDs handled, not the
                // starts that were skipped.
                _log.LogDebug($"Handled: {processStartOrEndTask.Count} process changes since last poll.");
            }
            catch (Exception ex) when (LogExceptionAndReturnFalse(ex, $"Error during {GetType().Name} polling"))
            {
            }
        }


        /// <summary>
        /// Used as an exception filter: it logs and returns false, so the catch body never runs and
        /// the exception keeps propagating with its stack intact.
        /// </summary>
        private bool LogExceptionAndReturnFalse(Exception ex, string msg)
        {
            _log.LogError(ex, msg);
            return false;
        }

        /// <summary>
        /// Uses the current UTC time as the termination date; a PID that is not in the cache is
        /// only logged.
        /// </summary>
        private async Task HandleProcessEnded(uint pid, CancellationToken cancel)
        {
            if (!_processCache.TryGet(pid, out var processCacheItem))
            {
                _log.LogDebug($"Could not find process to be removed with PID: {pid} in the process cache.");
                return;
            }

            var processEndDetails = processCacheItem.ProcessEnded(Clock.Default.UtcNow);

            await SeldavexProcessHelper.PublishMessageAsync(processEndDetails, SeldavexProcessEventType.Stopped, _agentSettings.AgentKey, _messageQueue, cancel);
            _log.LogDebug($"Process ({processEndDetails.SeldavexProcessType.DisplayName()}[{processEndDetails.Index}]) with PID {processEndDetails.ProcessId} ended at {processEndDetails.TerminationDate}.");

            // The entry is removed only after the Stopped message is published, so if publishing
            // throws, the entry stays in the cache.
            _processCache.Remove(pid);
        }


        private ITableauProcessDefinition LookupProcessDefinition(TsmProcess tsmProcess)
        {
            // Passed to ShouldIgnoreSeldavexProcessType to decide which process types apply to
            // this server.
            var seldavexServerInfo = _agentEnvironment?.TableauServer;

            if (tsmProcess.Name is null || SeldavexProcessHelper.IGNORED_SELDAVEX_PROCESSES.Contains(tsmProcess.Name))
            {
                _log.LogDebug("Ignoring process startup for {procName} due to ignore list.", tsmProcess.Name);
                return null;
            }

            var seldavexProcessType = tsmProcess.GetSeldavexProcessType();
            if (!seldavexProcessType.HasValue)
            {
                _log.LogWarning(PTEventId.UnknownSeldavexProcessTypeFound, $"Detected process start for unknown child process: {tsmProcess.Name} of systemd/tabsvc with PID: {tsmProcess.ProcessId}.");
                return null;
            }

            // Ignore Seldavex Server processes we know about but aren't running on the current server.
            var ignoreType = SeldavexProcessHelper.ShouldIgnoreSeldavexProcessType(seldavexProcessType.Value, seldavexServerInfo);
            if (ignoreType)
            {
                _log.LogDebug("Ignoring process startup for {procName} - process has ignored type {procType}.", tsmProcess.Name, seldavexProcessType);
                return null;
            }

            // We've already ensured information in tsmProcess exists in above if() with GetSeldavexProcessType()
            if (!SeldavexProcessHelper.TryGetSeldavexProcessByKey(seldavexProcessType.Value, tsmProcess, _agentEnvironment?.TableauServer, out var seldavexProcess))
            {
                _log.LogWarning(PTEventId.NotConfiguredSeldavexServiceFoundRunning, $"Found Process ({seldavexProcessType.DisplayName()}) with PID {tsmProcess.ProcessId} and TSM index {tsmProcess.Index} that is is not configured on this system.");
                return null;
            }

            return seldavexProcess;
        }

        /// <summary>
        /// The log line runs only after the Started message has been published successfully.
        /// </summary>
        private async Task SendProcessStartMessageAsync(SeldavexProcessDetails details, CancellationToken cancel)
        {
           await SeldavexProcessHelper.PublishMessageAsync(details, SeldavexProcessEventType.Started, _agentSettings.AgentKey, _messageQueue, cancel);
           _log.LogDebug($"Process ({details.SeldavexProcessType.DisplayName()}[{details.Index}]) with PID {details.ProcessId} started at {details.CreationDate}.");
        }
    }
}
