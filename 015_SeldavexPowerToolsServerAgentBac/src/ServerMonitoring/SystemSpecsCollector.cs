/*
 * Publishes one snapshot of the host's system specs, tagged with the agent key, to a message queue
 * the caller supplies. The specs come from ISystemSpecsCache, so a collection started before the
 * cache is initialized waits there. A cancellation during that wait or during publishing ends the
 * call without publishing or logging.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using NewRelic.Api.Agent;
using Seldavex.PowerTools.Server.Agent.Configuration;
using Seldavex.PowerTools.Server.Common.Diagnostics;
using Seldavex.PowerTools.Server.Common.Messaging;
using Seldavex.PowerTools.Server.Common.Messaging.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Agent.Background.ServerMonitoring
{
    public class SystemSpecsCollector : ISystemSpecsCollector
    {
        private readonly IAgentSettings _agentSettings;
        private readonly ISystemSpecsCache _specsCache;
        private readonly ILogger _log;
        private readonly IMetricsLogger _metricsLogger;

        public SystemSpecsCollector(IAgentSettings agentSettings, ISystemSpecsCache specsCache, ILogger log, IMetricsLogger metricsLogger)
        {
            _agentSettings = agentSettings ?? throw new ArgumentNullException(nameof(agentSettings));
            _specsCache = specsCache ?? throw new ArgumentNullException(nameof(specsCache));
            _log = log ?? throw new ArgumentNullException(nameof(log));
            _metricsLogger = Guard.AgainstNull(metricsLogger, nameof(metricsLogger));
        }

        [Transaction]
        public async Task CollectSystemSpecsAsync(IMessageQueueClient messageQueue, CancellationToken cancel)
        {
            Guard.AgainstNull(messageQueue, nameof(messageQueue));
            // Called before the cache wait, so any time spent waiting for initialization falls
            // after this start mark.
            _metricsLogger.StartCollectSystemSpecsTransaction();

            // Collect
            var systemSpecs = await _specsCache.GetAsync(cancel);
            var specsMessage = new SystemSpecsMessage(_agentSettings.AgentKey, systemSpecs);

            // Publish
            await messageQueue.PublishAsync(specsMessage, cancel);
            // Runs only after PublishAsync completes, so a failed publish leaves no debug line;
            // all values are read back from the message that was sent.
            _log.LogDebug("SystemSpecs published containing Ram: {ram} and specs for {cpuCount} CPU(s) and {networkAdapterCount} network adapter(s). OS Friendly name is {osFriendlyName}, OS Platform is {osPlatform}, OS Version is {osVersion}", specsMessage.SystemSpecs.Ram, specsMessage.SystemSpecs.Cpus.Count, specsMessage.SystemSpecs.NetworkAdapters.Count, specsMessage.SystemSpecs.OperatingSystemFriendlyName, specsMessage.SystemSpecs.OperatingSystemID, specsMessage.SystemSpecs.OperatingSystemVersion);
        }
    }
}
