using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Seldavex.PowerTools.Server.Common.Messaging
{
    /// <summary>
    /// Publishes messages to, and asks for responses from, the other applications over the message queue.
    /// </summary>
    public interface IMessageQueueClient
    {
        /// <summary>
        /// Starts the connection when the host has not started it.
        /// </summary>
        Task StartAsync(CancellationToken cancel);

        Task PublishAsync<T>(T message, CancellationToken cancel = default) where T : class;

        Task PublishManyAsync<T>(IEnumerable<T> messages, CancellationToken cancel = default) where T : class;

        /// <summary>
        /// Sends the request and waits up to <paramref name="timeout"/> for its response.
        /// </summary>
        Task<TResponse> GetResponseAsync<TRequest, TResponse>(TRequest request, TimeSpan timeout, CancellationToken cancel = default)
            where TRequest : class
            where TResponse : class;
    }
}
