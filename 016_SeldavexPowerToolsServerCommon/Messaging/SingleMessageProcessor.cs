using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace Seldavex.PowerTools.Server.Common.Messaging
{
    public abstract class SingleMessageProcessor<TMessage> : ISingleMessageProcessor<TMessage> where TMessage : class
    {
        protected SingleMessageProcessor(IServiceProvider serviceProvider)
        {
            ServiceProvider = Guard.AgainstNull(serviceProvider, nameof(serviceProvider));
            Logger = serviceProvider.GetService<ILoggerFactory>()?.CreateLogger(GetType()) ?? Microsoft.Extensions.Logging.Abstractions.NullLogger.Instance;
        }

        protected IServiceProvider ServiceProvider { get; }

        protected ILogger Logger { get; }

        public abstract Task ProcessAsync(TMessage message, IMessageProcessingContext<TMessage> context, CancellationToken cancel);
    }
}
