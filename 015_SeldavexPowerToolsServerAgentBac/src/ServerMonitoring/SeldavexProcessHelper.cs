/*
 * Static helpers the collector uses to decide which collected processes to keep. They cover a
 * process-name ignore list, a check that a process type has any configured process, a lookup of
 * the configured definition for a type and TSM index, and publishing a process event message to
 * the queue.
 */
using System.Collections.Immutable;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Agent.Background.Logging.ServerMonitoring.Process;
using Seldavex.PowerTools.Server.Agent.Processes;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Diagnostics;
using Seldavex.PowerTools.Server.Common.Messaging;
using Seldavex.PowerTools.Server.Common.Messaging.ServerMonitoring;
using Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Server.Agent.Background.ServerMonitoring
{
	public static class SeldavexProcessHelper
	{
		public static readonly ImmutableHashSet<string> IGNORED_SELDAVEX_PROCESSES = ImmutableHashSet.ToImmutableHashSet(new[]
		{
			"tabprotosrv.exe",
		});

		/// <summary>
		/// Builds a key from the type and the TSM process index and compares it with the configured
		/// processes of that type. SingleOrDefault throws if more than one configured process
		/// matches. If serverInfo or its DefinedProcesses is null, the out value stays null and
		/// false is returned.
		/// </summary>
		public static bool TryGetSeldavexProcessByKey(
			TableauProcessType seldavexProcessType,
			TsmProcess tsmProcess,
			ITableauAgentServerInfo serverInfo,
			out ITableauProcessDefinition matchingProcess)
		{
			matchingProcess = null;
			var tsmKey = new SeldavexProcessKey(seldavexProcessType, tsmProcess.Index);

			// Check if there's a configured process that matches the type and index
			if (serverInfo?.DefinedProcesses != null)
			{
				var configuredProcesses = serverInfo.DefinedProcesses.GetProcessesForType(seldavexProcessType);
				matchingProcess = configuredProcesses.SingleOrDefault(proc => tsmKey == proc);
			}

			return matchingProcess != null;
		}

		public static async Task PublishMessageAsync(SeldavexProcessDetails processDetails, SeldavexProcessEventType eventType, System.Guid agentKey, IMessageQueueClient messageQueue, CancellationToken cancel)
		{
			var message = new SeldavexProcessMessage(agentKey, processDetails, eventType);
			await messageQueue.PublishAsync(message, cancel);
		}

		public static bool ShouldIgnoreSeldavexProcessType(TableauProcessType processType, ITableauAgentServerInfo serverInfo)
		{
			// Only types with at least one configured process are kept
			if (serverInfo?.DefinedProcesses?.GetProcessesForType(processType).Any() == true)
			{
				return false;
			}

			// A null serverInfo or DefinedProcesses makes the comparison above false, so the type
			// is ignored.
			return true;
		}
	}
}
