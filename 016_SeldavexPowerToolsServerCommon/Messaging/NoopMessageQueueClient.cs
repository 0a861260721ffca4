using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Seldavex.PowerTools.Server.Common.Messaging
{
    /// <summary>
    /// Drops every message; for runs that must not publish. It has no one to ask, so requests fail.
    /// </summary>
    public sealed class NoopMessageQueueClient : IMessageQueueClient
    {
        public static NoopMessageQueueClient Instance { get; } = new NoopMessageQueueClient();

        private NoopMessageQueueClient() { }

        public Task StartAsync(CancellationToken cancel) => Task.CompletedTask;

        public Task PublishAsync<T>(T message, CancellationToken cancel = default) where T : class => Task.CompletedTask;

        public Task PublishManyAsync<T>(IEnumerable<T> messages, CancellationToken cancel = default) where T : class => Task.CompletedTask;

        public Task<TResponse> GetResponseAsync<TRequest, TResponse>(TRequest request, TimeSpan timeout, CancellationToken cancel = default)
            where TRequest : class
            where TResponse : class
            => Task.FromException<TResponse>(new InvalidOperationException($"No message queue: {typeof(TRequest).Name} cannot be answered."));
    }
}
