// Stands in for the project's central server, which commands agents: how it handles what agents send it.
using MassTransit;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Server.Common.Messaging;
using Seldavex.PowerTools.Server.Common.Messaging.Agent.Registration;
using Seldavex.PowerTools.Server.Common.Messaging.Agent.Simulation;
using Seldavex.PowerTools.Server.Common.Messaging.Director;
using Seldavex.PowerTools.Server.Common.Messaging.Master;
using Seldavex.PowerTools.Server.Common.Messaging.RequestResponse.Models;
using Seldavex.PowerTools.Server.Common.Messaging.ServerMonitoring;

namespace CentralServer
{
    /// <summary>
    /// Records the message, and answers it when the sender asked for an answer.
    /// </summary>
    public class RecordingProcessor<TMessage> : SingleMessageProcessor<TMessage> where TMessage : class
    {
        public RecordingProcessor(IServiceProvider serviceProvider) : base(serviceProvider)
        {
        }

        protected CentralServerSettings Settings => ServiceProvider.GetRequiredService<CentralServerSettings>();

        protected AgentRegistry Agents => ServiceProvider.GetRequiredService<AgentRegistry>();

        public override Task ProcessAsync(TMessage message, IMessageProcessingContext<TMessage> context, CancellationToken cancel)
        {
            var consumeContext = context.ContextLookup.GetConsumeContext(message);
            ServiceProvider.GetRequiredService<MessageRecorder>().Record(message, consumeContext);

            if (consumeContext.ResponseAddress != null)
            {
                Answer(message, context);
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Sets the response to a request; what is only published gets none.
        /// </summary>
        protected virtual void Answer(TMessage message, IMessageProcessingContext<TMessage> context)
        {
        }
    }

    public class BackgroundStatusProcessor : RecordingProcessor<BackgroundStatusRequest>
    {
        public BackgroundStatusProcessor(IServiceProvider serviceProvider) : base(serviceProvider)
        {
        }

        protected override void Answer(BackgroundStatusRequest message, IMessageProcessingContext<BackgroundStatusRequest> context) => context.SetResponse(new BackgroundStatusResponse { Status = Settings.BackgroundStatus });
    }

    public class ServerStatusProcessor : RecordingProcessor<PowerToolsServerStatusRequest>
    {
        public ServerStatusProcessor(IServiceProvider serviceProvider) : base(serviceProvider)
        {
        }

        /// <summary>
        /// A central of a named instance shares the broker with those of other instances: an agent it does not know is left to its own central.
        /// </summary>
        protected override void Answer(PowerToolsServerStatusRequest message, IMessageProcessingContext<PowerToolsServerStatusRequest> context)
        {
            var agentKey = context.ContextLookup.GetConsumeContext(message).Headers.Get<string>(AgentMessageFilter.AGENT_KEY_HEADER);
            if (!string.IsNullOrEmpty(Settings.Instance) && Guid.TryParse(agentKey, out var key) && Agents.GetAll().All(x => x.AgentKey != key))
            {
                return;
            }
            context.SetResponse(Agents.BuildStatus(Settings.EnvironmentStatus));
        }
    }

    public class AgentRegistrationProcessor : RecordingProcessor<AgentRegistrationOptions>
    {
        public AgentRegistrationProcessor(IServiceProvider serviceProvider) : base(serviceProvider)
        {
        }

        protected override void Answer(AgentRegistrationOptions message, IMessageProcessingContext<AgentRegistrationOptions> context)
        {
            if (message.AgentKey == Guid.Empty)
            {
                context.SetResponse(new AgentRegistrationResponse { ErrorMessage = "The registration has no agent key." });
                return;
            }
            var agent = Agents.Save(new RegisteredAgent
            {
                AgentKey = message.AgentKey,
                Name = message.Name,
                EnvironmentId = message.Environment?.Id ?? message.Server?.EnvironmentId ?? 0,
                HostName = message.Server?.HostName,
            });
            Logger.LogInformation("Registered agent {agentKey} ({name}) as {id} in environment {environmentId}.", agent.AgentKey, agent.Name, agent.Id, agent.EnvironmentId);
            context.SetResponse(new AgentRegistrationResponse { RegisteredAgentId = agent.Id });
        }
    }

    public class DeregisterAgentProcessor : RecordingProcessor<DeregisterAgentRequest>
    {
        public DeregisterAgentProcessor(IServiceProvider serviceProvider) : base(serviceProvider)
        {
        }

        protected override void Answer(DeregisterAgentRequest message, IMessageProcessingContext<DeregisterAgentRequest> context)
        {
            if (!Agents.Remove(message.AgentKey))
            {
                context.SetResponse(new DeregisterAgentResponse { ErrorMessage = $"No agent {message.AgentKey} is registered." });
                return;
            }
            Logger.LogInformation("Deregistered agent {agentKey}.", message.AgentKey);
            context.SetResponse(new DeregisterAgentResponse { Success = true });
        }
    }

    public class CredentialsUpdateProcessor : RecordingProcessor<AgentMessageQueueCredentialsUpdateRequest>
    {
        public CredentialsUpdateProcessor(IServiceProvider serviceProvider) : base(serviceProvider)
        {
        }

        protected override void Answer(AgentMessageQueueCredentialsUpdateRequest message, IMessageProcessingContext<AgentMessageQueueCredentialsUpdateRequest> context)
        {
            context.SetResponse(Agents.Update(message.AgentKey, x => x.MessageQueueUsername = message.Username)
                ? new AgentMessageQueueCredentialsUpdateResponse()
                : new AgentMessageQueueCredentialsUpdateResponse { ErrorMessage = $"No agent {message.AgentKey} is registered." });
        }
    }

    public class GraphInfoProcessor : RecordingProcessor<TableauGraphInfo>
    {
        public GraphInfoProcessor(IServiceProvider serviceProvider) : base(serviceProvider)
        {
        }

        protected override void Answer(TableauGraphInfo message, IMessageProcessingContext<TableauGraphInfo> context) => context.SetResponse(new TableauGraphInfoResponse());
    }

    public class NodeConfigurationUpdateProcessor : RecordingProcessor<NodeConfigurationUpdateMessage>
    {
        public NodeConfigurationUpdateProcessor(IServiceProvider serviceProvider) : base(serviceProvider)
        {
        }

        protected override void Answer(NodeConfigurationUpdateMessage message, IMessageProcessingContext<NodeConfigurationUpdateMessage> context) => context.SetResponse(new NodeConfigurationUpdateResponse());
    }
}
