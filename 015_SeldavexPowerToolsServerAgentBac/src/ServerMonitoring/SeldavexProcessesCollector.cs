/*
 * Gathers the processes reported by the TSM process collector and matches each one to a configured
 * process definition of the server, returning details for the matches. Each kept process is stored
 * in the shared process cache under its PID, and a ProcessStarted message is published for it
 * before the next process is handled. A process is dropped when its name is null or on the ignore
 * list, when its type is unknown or has no configured process, or when a process for the same type
 * and index was already kept in this call.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using NewRelic.Api.Agent;
using Seldavex.PowerTools.Server.Agent.Background.Logging.ServerMonitoring.Process;
using Seldavex.PowerTools.Server.Agent.Background.Processes;
using Seldavex.PowerTools.Server.Agent.Configuration;
using Seldavex.PowerTools.Server.Agent.Processes;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Diagnostics;
using Seldavex.PowerTools.Server.Common.Messaging;
using Seldavex.PowerTools.Server.Common.Messaging.ServerMonitoring;
using Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Server.Agent.Background.ServerMonitoring
{
	public class SeldavexProcessesCollector : ISeldavexProcessesCollector
	{
		private readonly ITableauAgentEnvironment _agentEnvironment;
		private readonly IAgentSettings _agentSettings;
		private readonly ILogger _log;
		private readonly IMetricsLogger _metricsLogger;
		private readonly IMessageQueueClient _messageQueue;
		private readonly ITsmProcessCollector _tsmProcessCollector;
		private readonly ISeldavexProcessCache _processCache;

		public SeldavexProcessesCollector(
			IMessageQueueClient messageQueue,
			IAgentSettings agentSettings,
			ILogger log,
			IMetricsLogger metricsLogger,
			ITableauAgentEnvironment agentEnvironment,
			ITsmProcessCollector tsmProcessCollector,
			ISeldavexProcessCache processCache)
		{
			_log = Guard.AgainstNull(log, nameof(log));
			_messageQueue = Guard.AgainstNull(messageQueue, nameof(messageQueue));
			_agentEnvironment = Guard.AgainstNull(agentEnvironment, nameof(agentEnvironment));
			_agentSettings = Guard.AgainstNull(agentSettings, nameof(agentSettings));
			_metricsLogger = Guard.AgainstNull(metricsLogger, nameof(metricsLogger));
			_processCache = Guard.AgainstNull(processCache, nameof(processCache));
			_tsmProcessCollector = Guard.AgainstNull(tsmProcessCollector, nameof(tsmProcessCollector));
		}

		[Transaction]
		public async Task<ImmutableArray<SeldavexProcessDetails>> CollectSeldavexProcessesAsync(CancellationToken cancel)
		{
			_metricsLogger.StartCollectSeldavexProcessesTransaction();
			var seldavexProcesses = ImmutableArray.CreateBuilder<SeldavexProcessDetails>();

			var seldavexServerInfo = _agentEnvironment?.TableauServer;
			// With no server installation, nothing is collected, the cache is left untouched and
			// an empty array is returned.
			if (seldavexServerInfo == null)
			{
				_log.LogTrace("No Seldavex Server installation found on agent startup.");
				return ImmutableArray<SeldavexProcessDetails>.Empty;
			}

			// Records the type and index keys already taken in this call, so that a second process
			// mapping to the same configured definition is skipped; the capacity is sized to the
			// number of defined processes.
			var foundProcesses = new HashSet<SeldavexProcessKey>(capacity: seldavexServerInfo.DefinedProcesses.Count);

			var processes = await _tsmProcessCollector.GetProcessesAsync(cancel);
			// Iteration stops at the next process once cancellation is requested, and the details
			// gathered up to then are returned.
			foreach (var tsmProcess in processes.TakeWhile(item => !cancel.IsCancellationRequested))
			{
				if (tsmProcess.Name is null || SeldavexProcessHelper.IGNORED_SELDAVEX_PROCESSES.Contains(tsmProcess.Name))
				{
					_log.LogDebug("Ignoring collected process {procName} due to ignore list.", tsmProcess.Name);
					continue;
				}

				var seldavexProcessType = tsmProcess.GetSeldavexProcessType();
				if (!seldavexProcessType.HasValue || SeldavexProcessHelper.ShouldIgnoreSeldavexProcessType(seldavexProcessType.Value, seldavexServerInfo))
				{
					_log.LogDebug("Ignoring collected process {procName} - process has ignored type {procType}.", tsmProcess.Name, seldavexProcessType);
					continue;
				}

				if (SeldavexProcessHelper.TryGetSeldavexProcessByKey(seldavexProcessType.Value, tsmProcess, seldavexServerInfo, out var matchingProcDefinition))
				{
					// A true result with a null definition, or a definition whose type differs
					// from the collected type, throws and ends the whole collection rather than
					// skipping the process.
					if (matchingProcDefinition is null)
					{
						throw new UnexpectedNullException(nameof(matchingProcDefinition));
					}

					if (matchingProcDefinition.Type != seldavexProcessType.Value)
					{
						throw new UnexpectedValueException(nameof(matchingProcDefinition.Type), matchingProcDefinition.Type, seldavexProcessType.Value);
					}

					// The key is built from the matched definition rather than the TSM process, so
					// de-duplication uses the configured type and index.
					var seldavexProcessKey = new SeldavexProcessKey(matchingProcDefinition);
					if (foundProcesses.Contains(seldavexProcessKey))
					{
						_log.LogInformation(
							"Ignoring collected process {procName} - a process for service ({type}:{index}) has already been found.",
							tsmProcess.Name,
							seldavexProcessKey.Type,
							seldavexProcessKey.Index);
						continue;
					}

					// The cache is written before the key is recorded and the message is
					// published; the entry replaces any earlier one for the same PID.
					var cacheItem = _processCache.Set(matchingProcDefinition, tsmProcess);
					foundProcesses.Add(seldavexProcessKey);
					var processDetails = cacheItem.ToProcessDetails();
					seldavexProcesses.Add(processDetails);
					await SeldavexProcessHelper.PublishMessageAsync(processDetails, SeldavexProcessEventType.ProcessStarted, _agentSettings.AgentKey, _messageQueue, cancel);
					_log.LogDebug($"Process ({processDetails.SeldavexProcessType.DisplayName()}[{processDetails.Index}]) with PID {processDetails.ProcessId} is running at {DateTime.Now} and started at {processDetails.CreationDate}.");
				}
				else
				{
					// The type is configured but no definition matches this TSM index, so the
					// process is only logged; it is not cached, returned or published.
					_log.LogWarning($"Found process ({seldavexProcessType.DisplayName()}) with PID {tsmProcess.ProcessId} with TSM index {tsmProcess.Index} that is not configured.");
				}
			}


			return seldavexProcesses.ToImmutable();
		}
	}
}
