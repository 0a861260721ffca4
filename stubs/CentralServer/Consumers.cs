// Stands in for the project's central server, which commands agents: one consumer (and its queue) per message the agent sends it.
using MassTransit;
using Microsoft.Extensions.DependencyInjection;
using Seldavex.PowerTools.Server.Common.LogMonitoring.ApplicationServer;
using Seldavex.PowerTools.Server.Common.LogMonitoring.Httpd;
using Seldavex.PowerTools.Server.Common.LogMonitoring.Hyper;
using Seldavex.PowerTools.Server.Common.LogMonitoring.VizQL;
using Seldavex.PowerTools.Server.Common.Messaging;
using Seldavex.PowerTools.Server.Common.Messaging.Agent;
using Seldavex.PowerTools.Server.Common.Messaging.Agent.Registration;
using Seldavex.PowerTools.Server.Common.Messaging.Agent.Simulation;
using Seldavex.PowerTools.Server.Common.Messaging.Director;
using Seldavex.PowerTools.Server.Common.Messaging.Master;
using Seldavex.PowerTools.Server.Common.Messaging.ServerMonitoring;
using Seldavex.PowerTools.Server.Configuration;

namespace CentralServer
{
    /// <summary>
    /// Requests are taken one at a time; what agents publish in batches of up to 100 within a quarter second. With an instance
    /// name set, the queue is a temporary one of that instance.
    /// </summary>
    public abstract class CentralConsumerDefinition<TConsumer, TMessage> : MessageConsumerDefinition<TConsumer, TMessage>
        where TConsumer : class, IConsumer<Batch<TMessage>>
        where TMessage : class
    {
        public static readonly RmtBatchOptions RECORD_BATCH = new RmtBatchOptions(100, TimeSpan.FromMilliseconds(250));

        protected CentralConsumerDefinition(IServiceProvider serviceProvider, RmtBatchOptions batchOptions)
            : base(serviceProvider, batchOptions)
        {
            var instance = serviceProvider.GetService<CentralServerSettings>()?.Instance;
            if (!string.IsNullOrEmpty(instance))
            {
                Endpoint(endpoint =>
                {
                    endpoint.InstanceId = "-" + instance;
                    endpoint.Temporary = true;
                });
            }
        }
    }

    public class CentralBackgroundStatusConsumer : MessageConsumer<BackgroundStatusProcessor, BackgroundStatusRequest>
    {
        public CentralBackgroundStatusConsumer(IServiceProvider serviceProvider) : base(serviceProvider) { }
    }

    public class CentralBackgroundStatusConsumerDefinition : CentralConsumerDefinition<CentralBackgroundStatusConsumer, BackgroundStatusRequest>
    {
        public CentralBackgroundStatusConsumerDefinition(IServiceProvider serviceProvider) : base(serviceProvider, RmtBatchOptions.Single) { }
    }

    public class CentralServerStatusConsumer : MessageConsumer<ServerStatusProcessor, PowerToolsServerStatusRequest>
    {
        public CentralServerStatusConsumer(IServiceProvider serviceProvider) : base(serviceProvider) { }
    }

    public class CentralServerStatusConsumerDefinition : CentralConsumerDefinition<CentralServerStatusConsumer, PowerToolsServerStatusRequest>
    {
        public CentralServerStatusConsumerDefinition(IServiceProvider serviceProvider) : base(serviceProvider, RmtBatchOptions.Single) { }
    }

    public class CentralAgentRegistrationConsumer : MessageConsumer<AgentRegistrationProcessor, AgentRegistrationOptions>
    {
        public CentralAgentRegistrationConsumer(IServiceProvider serviceProvider) : base(serviceProvider) { }
    }

    public class CentralAgentRegistrationConsumerDefinition : CentralConsumerDefinition<CentralAgentRegistrationConsumer, AgentRegistrationOptions>
    {
        public CentralAgentRegistrationConsumerDefinition(IServiceProvider serviceProvider) : base(serviceProvider, RmtBatchOptions.Single) { }
    }

    public class CentralDeregisterAgentConsumer : MessageConsumer<DeregisterAgentProcessor, DeregisterAgentRequest>
    {
        public CentralDeregisterAgentConsumer(IServiceProvider serviceProvider) : base(serviceProvider) { }
    }

    public class CentralDeregisterAgentConsumerDefinition : CentralConsumerDefinition<CentralDeregisterAgentConsumer, DeregisterAgentRequest>
    {
        public CentralDeregisterAgentConsumerDefinition(IServiceProvider serviceProvider) : base(serviceProvider, RmtBatchOptions.Single) { }
    }

    public class CentralCredentialsUpdateConsumer : MessageConsumer<CredentialsUpdateProcessor, AgentMessageQueueCredentialsUpdateRequest>
    {
        public CentralCredentialsUpdateConsumer(IServiceProvider serviceProvider) : base(serviceProvider) { }
    }

    public class CentralCredentialsUpdateConsumerDefinition : CentralConsumerDefinition<CentralCredentialsUpdateConsumer, AgentMessageQueueCredentialsUpdateRequest>
    {
        public CentralCredentialsUpdateConsumerDefinition(IServiceProvider serviceProvider) : base(serviceProvider, RmtBatchOptions.Single) { }
    }

    public class CentralGraphInfoConsumer : MessageConsumer<GraphInfoProcessor, TableauGraphInfo>
    {
        public CentralGraphInfoConsumer(IServiceProvider serviceProvider) : base(serviceProvider) { }
    }

    public class CentralGraphInfoConsumerDefinition : CentralConsumerDefinition<CentralGraphInfoConsumer, TableauGraphInfo>
    {
        public CentralGraphInfoConsumerDefinition(IServiceProvider serviceProvider) : base(serviceProvider, RmtBatchOptions.Single) { }
    }

    public class CentralNodeConfigurationUpdateConsumer : MessageConsumer<NodeConfigurationUpdateProcessor, NodeConfigurationUpdateMessage>
    {
        public CentralNodeConfigurationUpdateConsumer(IServiceProvider serviceProvider) : base(serviceProvider) { }
    }

    public class CentralNodeConfigurationUpdateConsumerDefinition : CentralConsumerDefinition<CentralNodeConfigurationUpdateConsumer, NodeConfigurationUpdateMessage>
    {
        public CentralNodeConfigurationUpdateConsumerDefinition(IServiceProvider serviceProvider) : base(serviceProvider, RmtBatchOptions.Single) { }
    }

    public class CentralMessageQueueUpdateConsumer : MessageConsumer<RecordingProcessor<AgentMessageQueueUpdateRequest>, AgentMessageQueueUpdateRequest>
    {
        public CentralMessageQueueUpdateConsumer(IServiceProvider serviceProvider) : base(serviceProvider) { }
    }

    public class CentralMessageQueueUpdateConsumerDefinition : CentralConsumerDefinition<CentralMessageQueueUpdateConsumer, AgentMessageQueueUpdateRequest>
    {
        public CentralMessageQueueUpdateConsumerDefinition(IServiceProvider serviceProvider) : base(serviceProvider, RmtBatchOptions.Single) { }
    }

    public class CentralHeartbeatConsumer : MessageConsumer<RecordingProcessor<AgentHeartbeat>, AgentHeartbeat>
    {
        public CentralHeartbeatConsumer(IServiceProvider serviceProvider) : base(serviceProvider) { }
    }

    public class CentralHeartbeatConsumerDefinition : CentralConsumerDefinition<CentralHeartbeatConsumer, AgentHeartbeat>
    {
        public CentralHeartbeatConsumerDefinition(IServiceProvider serviceProvider) : base(serviceProvider, RECORD_BATCH) { }
    }

    public class CentralSystemSpecsConsumer : MessageConsumer<RecordingProcessor<SystemSpecsMessage>, SystemSpecsMessage>
    {
        public CentralSystemSpecsConsumer(IServiceProvider serviceProvider) : base(serviceProvider) { }
    }

    public class CentralSystemSpecsConsumerDefinition : CentralConsumerDefinition<CentralSystemSpecsConsumer, SystemSpecsMessage>
    {
        public CentralSystemSpecsConsumerDefinition(IServiceProvider serviceProvider) : base(serviceProvider, RECORD_BATCH) { }
    }

    public class CentralProcessConsumer : MessageConsumer<RecordingProcessor<SeldavexProcessMessage>, SeldavexProcessMessage>
    {
        public CentralProcessConsumer(IServiceProvider serviceProvider) : base(serviceProvider) { }
    }

    public class CentralProcessConsumerDefinition : CentralConsumerDefinition<CentralProcessConsumer, SeldavexProcessMessage>
    {
        public CentralProcessConsumerDefinition(IServiceProvider serviceProvider) : base(serviceProvider, RECORD_BATCH) { }
    }

    public class CentralHttpdLogConsumer : MessageConsumer<RecordingProcessor<HttpdLogEntryBatch>, HttpdLogEntryBatch>
    {
        public CentralHttpdLogConsumer(IServiceProvider serviceProvider) : base(serviceProvider) { }
    }

    public class CentralHttpdLogConsumerDefinition : CentralConsumerDefinition<CentralHttpdLogConsumer, HttpdLogEntryBatch>
    {
        public CentralHttpdLogConsumerDefinition(IServiceProvider serviceProvider) : base(serviceProvider, RECORD_BATCH) { }
    }

    public class CentralHyperLogConsumer : MessageConsumer<RecordingProcessor<HyperLogEntryBatch>, HyperLogEntryBatch>
    {
        public CentralHyperLogConsumer(IServiceProvider serviceProvider) : base(serviceProvider) { }
    }

    public class CentralHyperLogConsumerDefinition : CentralConsumerDefinition<CentralHyperLogConsumer, HyperLogEntryBatch>
    {
        public CentralHyperLogConsumerDefinition(IServiceProvider serviceProvider) : base(serviceProvider, RECORD_BATCH) { }
    }

    public class CentralUserRequestLogConsumer : MessageConsumer<RecordingProcessor<UserRequestEntryBatch>, UserRequestEntryBatch>
    {
        public CentralUserRequestLogConsumer(IServiceProvider serviceProvider) : base(serviceProvider) { }
    }

    public class CentralUserRequestLogConsumerDefinition : CentralConsumerDefinition<CentralUserRequestLogConsumer, UserRequestEntryBatch>
    {
        public CentralUserRequestLogConsumerDefinition(IServiceProvider serviceProvider) : base(serviceProvider, RECORD_BATCH) { }
    }

    public class CentralVizQLLogConsumer : MessageConsumer<RecordingProcessor<BaseVizQLEntryBatch>, BaseVizQLEntryBatch>
    {
        public CentralVizQLLogConsumer(IServiceProvider serviceProvider) : base(serviceProvider) { }
    }

    public class CentralVizQLLogConsumerDefinition : CentralConsumerDefinition<CentralVizQLLogConsumer, BaseVizQLEntryBatch>
    {
        public CentralVizQLLogConsumerDefinition(IServiceProvider serviceProvider) : base(serviceProvider, RECORD_BATCH) { }
    }

    public class CentralBackgroundJobLogConsumer : MessageConsumer<RecordingProcessor<BackgroundJobLogMessageBatch>, BackgroundJobLogMessageBatch>
    {
        public CentralBackgroundJobLogConsumer(IServiceProvider serviceProvider) : base(serviceProvider) { }
    }

    public class CentralBackgroundJobLogConsumerDefinition : CentralConsumerDefinition<CentralBackgroundJobLogConsumer, BackgroundJobLogMessageBatch>
    {
        public CentralBackgroundJobLogConsumerDefinition(IServiceProvider serviceProvider) : base(serviceProvider, RECORD_BATCH) { }
    }

    public class CentralPerformanceLogConsumer : MessageConsumer<RecordingProcessor<PerformanceLogMessageBatch>, PerformanceLogMessageBatch>
    {
        public CentralPerformanceLogConsumer(IServiceProvider serviceProvider) : base(serviceProvider) { }
    }

    public class CentralPerformanceLogConsumerDefinition : CentralConsumerDefinition<CentralPerformanceLogConsumer, PerformanceLogMessageBatch>
    {
        public CentralPerformanceLogConsumerDefinition(IServiceProvider serviceProvider) : base(serviceProvider, RECORD_BATCH) { }
    }
}
