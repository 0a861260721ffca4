using System;
using System.Threading.Tasks;
using MassTransit;
using Microsoft.Extensions.DependencyInjection;

namespace Seldavex.PowerTools.Server.Common.Messaging
{
    /// <summary>
    /// Consumes batches of <typeparamref name="TMessage"/> and hands each message to a <typeparamref name="TProcessor"/>
    /// resolved in a scope per batch; a response the processor sets goes back to the message's requester.
    /// </summary>
    public abstract class MessageConsumer<TProcessor, TMessage> : IConsumer<Batch<TMessage>>
        where TProcessor : ISingleMessageProcessor<TMessage>
        where TMessage : class
    {
        private readonly IServiceProvider _serviceProvider;

        protected MessageConsumer(IServiceProvider serviceProvider)
        {
            _serviceProvider = Guard.AgainstNull(serviceProvider, nameof(serviceProvider));
        }

        public async Task Consume(ConsumeContext<Batch<TMessage>> context)
        {
            using (var scope = _serviceProvider.CreateScope())
            {
                var processor = scope.ServiceProvider.GetRequiredService<TProcessor>();
                var lookup = new ConsumeContextLookup<TMessage>(context.Message);

                foreach (var messageContext in context.Message)
                {
                    var processingContext = new MessageProcessingContext<TMessage>(lookup);
                    await processor.ProcessAsync(messageContext.Message, processingContext, context.CancellationToken).ConfigureAwait(false);
                    await processingContext.RespondAsync(messageContext).ConfigureAwait(false);
                }
            }
        }
    }
}
