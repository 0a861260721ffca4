using System.Threading;
using System.Threading.Tasks;

namespace Seldavex.PowerTools.Server.Common.Messaging
{
    /// <summary>
    /// Handles one message at a time for a <see cref="MessageConsumer{TProcessor, TMessage}"/>.
    /// </summary>
    public interface ISingleMessageProcessor<TMessage> where TMessage : class
    {
        Task ProcessAsync(TMessage message, IMessageProcessingContext<TMessage> context, CancellationToken cancel);
    }
}
