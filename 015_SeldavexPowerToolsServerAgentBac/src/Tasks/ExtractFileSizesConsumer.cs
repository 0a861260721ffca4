using System;
using Seldavex.PowerTools.Server.Common.Messaging;
using Seldavex.PowerTools.Server.Common.Messaging.Agent;
using Seldavex.PowerTools.Server.Configuration;

namespace Seldavex.PowerTools.Server.Agent.Background.Tasks
{
    /// <summary>
    /// Consumer class for <see cref="ExtractFileSizesRequest"/>s. Will forward a message to the <see cref="IExtractFileSizesProcessor"/>
    /// handler.
    /// </summary>
    public class ExtractFileSizesConsumer : MessageConsumer<IExtractFileSizesProcessor, ExtractFileSizesRequest>
    {
        /// <summary>
        /// Message handling is delegated to the resolved IExtractFileSizesProcessor; this class
        /// only binds the request type to it.
        /// </summary>
        public ExtractFileSizesConsumer(IServiceProvider serviceProvider)
            : base(serviceProvider)
        {
        }
    }

    /// <summary>
    /// Configuration definition for the <see cref="ExtractFileSizesConsumer"/> consumer class.
    /// </summary>
    public class ExtractFileSizesConsumerDefinition : MessageConsumerDefinition<ExtractFileSizesConsumer, ExtractFileSizesRequest>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="serviceProvider"></param>
        public ExtractFileSizesConsumerDefinition(IServiceProvider serviceProvider)
            : base(serviceProvider, RmtBatchOptions.Single, false, true, false)
        {
        }

    }
}
