using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MassTransit;
using Microsoft.Extensions.Logging;

namespace Seldavex.PowerTools.Server.Common.Messaging
{
    /// <summary>
    /// Message queue client over the MassTransit bus.
    /// </summary>
    public class MessageQueueClient : IMessageQueueClient
    {
        private readonly IBusControl _bus;
        private readonly ILogger _logger;

        public MessageQueueClient(IBusControl bus, ILogger<MessageQueueClient> logger)
        {
            _bus = bus ?? throw new ArgumentNullException(nameof(bus));
            _logger = logger;
        }

        public Task StartAsync(CancellationToken cancel) => _bus.StartAsync(cancel);

        public Task PublishAsync<T>(T message, CancellationToken cancel = default) where T : class
        {
            _logger?.LogTrace("Publishing {messageType}.", typeof(T).Name);
            return _bus.Publish(message, cancel);
        }

        public Task PublishManyAsync<T>(IEnumerable<T> messages, CancellationToken cancel = default) where T : class
        {
            var list = messages.ToList();
            _logger?.LogTrace("Publishing {count} {messageType} messages.", list.Count, typeof(T).Name);
            return _bus.PublishBatch(list, cancel);
        }

        public async Task<TResponse> GetResponseAsync<TRequest, TResponse>(TRequest request, TimeSpan timeout, CancellationToken cancel = default)
            where TRequest : class
            where TResponse : class
        {
            var client = _bus.CreateRequestClient<TRequest>(RequestTimeout.After(ms: (int)timeout.TotalMilliseconds));
            var response = await client.GetResponse<TResponse>(request, cancel);
            return response.Message;
        }
    }
}
