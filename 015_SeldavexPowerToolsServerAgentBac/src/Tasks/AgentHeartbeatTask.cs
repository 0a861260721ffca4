/*
 * Publishes a heartbeat message built from the configured agent key and the injected clock to the
 * message queue each time it is processed. AgentTaskSpawner runs it through PeriodicTask with a
 * five-minute delay.
 */
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Agent.Configuration;
using Seldavex.PowerTools.Server.Common.Background.Processing;
using Seldavex.PowerTools.Server.Common.Messaging;
using Seldavex.PowerTools.Server.Common.Messaging.Agent;

namespace Seldavex.PowerTools.Server.Agent.Background.Tasks;

public class AgentHeartbeatTask : IBackgroundTask
{
    private readonly IMessageQueueClient _messageQueue;
    private readonly IAgentSettings _settings;
    private readonly Seldavex.PowerTools.IClock _clock;

    public AgentHeartbeatTask(IMessageQueueClient messageQueue, IAgentSettings settings, PowerTools.IClock clock)
    {
        _messageQueue = Guard.AgainstNull(messageQueue, nameof(messageQueue));
        _settings = Guard.AgainstNull(settings, nameof(settings));
        _clock = Guard.AgainstNull(clock, nameof(clock));
    }

    public async Task ProcessAsync(
        IBackgroundTaskProcessingContext ctx,
        CancellationToken cancel)
    {
        var message = AgentHeartbeat.ForAgentKey(_settings.AgentKey, _clock);
        // The three version fields are fixed literals, set identically on every heartbeat and not
        // read from the running assembly.
        message.AgentBuildVersion = "20233.23.1220.1900";
        message.AgentProductVersion = "2023.3.1";
        message.AgentInfoVersion = "20233.23.1220.1900+a061890fb";
        await _messageQueue.PublishAsync(message, cancel);
    }
}
