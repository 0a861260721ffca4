/*
 * Wires UpdateMessageQueueConnectionRequest messages to the processor for them: the consumer is
 * built from the service provider and handles messages through
 * IUpdateMessageQueueConnectionProcessor.
 */
using System;
using System.IO.Abstractions;
using MassTransit;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Configuration;
using Seldavex.PowerTools.Security.Cryptography;
using Seldavex.PowerTools.Server.Agent.Configuration;
using Seldavex.PowerTools.Server.Common.Background;
using Seldavex.PowerTools.Server.Common.Messaging;
using Seldavex.PowerTools.Server.Common.Messaging.Agent;
using Seldavex.PowerTools.Server.Configuration;

namespace Seldavex.PowerTools.Server.Agent.Background.Tasks
{
    public class UpdateMessageQueueConnectionConsumer : MessageConsumer<IUpdateMessageQueueConnectionProcessor, UpdateMessageQueueConnectionRequest>
    {
        public UpdateMessageQueueConnectionConsumer(IServiceProvider serviceProvider) : base(serviceProvider) { }
    }

    public class UpdateMessageQueueConnectionConsumerDefinition : MessageConsumerDefinition<UpdateMessageQueueConnectionConsumer, UpdateMessageQueueConnectionRequest>
    {
        /// <summary>
        /// The definition passes RmtBatchOptions.Single to the base class for this consumer.
        /// </summary>
        public UpdateMessageQueueConnectionConsumerDefinition(IServiceProvider serviceProvider) : base(serviceProvider, RmtBatchOptions.Single) { }
    }
}
