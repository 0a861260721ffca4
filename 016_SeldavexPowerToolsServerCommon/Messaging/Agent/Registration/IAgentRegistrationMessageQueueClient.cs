using System;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Configuration;
using Seldavex.PowerTools.Server.Common.Messaging.RequestResponse.Models;

namespace Seldavex.PowerTools.Server.Common.Messaging.Agent.Registration
{
    /// <summary>
    /// Talks to the master over a message queue connection that is not (yet) the agent's saved one.
    /// </summary>
    public interface IAgentRegistrationMessageQueueClient
    {
        Task<AgentRegistrationResponse> SendAgentRegistrationMessageAsync(MessageQueueClientConfiguration mqConfig, AgentRegistrationOptions options,
            TimeSpan timeout, CancellationToken cancel);

        Task<AgentMessageQueueCredentialsUpdateResponse> SendAgentMessageQueueCredentialsUpdate(Guid agentKey, MessageQueueClientConfiguration mqConfig,
            TimeSpan timeout, CancellationToken cancel);
    }
}
