using System.Collections.Generic;
using System.Threading.Tasks;
using MassTransit;

namespace Seldavex.PowerTools.Server.Common.Messaging
{
    /// <summary>
    /// What a processor can do with the message it handles besides reading it.
    /// </summary>
    public interface IMessageProcessingContext<TMessage> where TMessage : class
    {
        /// <summary>
        /// Finds the queue context each message of the batch came with, e.g. to respond to it directly.
        /// </summary>
        IConsumeContextLookup<TMessage> ContextLookup { get; }

        /// <summary>
        /// Sets the response sent back to the requester once the processor is done.
        /// </summary>
        void SetResponse<TResponse>(TResponse response) where TResponse : class;
    }

    public interface IConsumeContextLookup<TMessage> where TMessage : class
    {
        ConsumeContext<TMessage> GetConsumeContext(TMessage message);
    }

    internal sealed class ConsumeContextLookup<TMessage> : IConsumeContextLookup<TMessage> where TMessage : class
    {
        private readonly Dictionary<TMessage, ConsumeContext<TMessage>> _contexts = new Dictionary<TMessage, ConsumeContext<TMessage>>(ReferenceEqualityComparer.Instance);

        public ConsumeContextLookup(IEnumerable<ConsumeContext<TMessage>> contexts)
        {
            foreach (var context in contexts)
            {
                _contexts[context.Message] = context;
            }
        }

        public ConsumeContext<TMessage> GetConsumeContext(TMessage message)
        {
            if (message == null || !_contexts.TryGetValue(message, out var context))
            {
                throw new KeyNotFoundException($"No consume context for this {typeof(TMessage).Name}.");
            }
            return context;
        }
    }

    internal sealed class MessageProcessingContext<TMessage> : IMessageProcessingContext<TMessage> where TMessage : class
    {
        private System.Func<ConsumeContext<TMessage>, Task> _respond;

        public MessageProcessingContext(IConsumeContextLookup<TMessage> contextLookup)
        {
            ContextLookup = contextLookup;
        }

        public IConsumeContextLookup<TMessage> ContextLookup { get; }

        public void SetResponse<TResponse>(TResponse response) where TResponse : class
        {
            Guard.AgainstNull(response, nameof(response));
            _respond = context => context.RespondAsync(response);
        }

        public Task RespondAsync(ConsumeContext<TMessage> context) => _respond?.Invoke(context) ?? Task.CompletedTask;
    }
}
