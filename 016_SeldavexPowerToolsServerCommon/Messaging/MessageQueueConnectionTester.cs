using System;
using System.IO.Abstractions;
using System.Threading;
using System.Threading.Tasks;
using MassTransit;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Configuration;

namespace Seldavex.PowerTools.Server.Common.Messaging
{
    /// <summary>
    /// Starts a bus of its own on the configuration, waits until it is connected, and stops it again.
    /// </summary>
    public class MessageQueueConnectionTester : IMessageQueueConnectionTester
    {
        private static readonly TimeSpan CONNECT_TIMEOUT = TimeSpan.FromSeconds(30);

        private readonly IFileSystem _fileSystem;
        private readonly ILoggerFactory _loggerFactory;
        private readonly ILogger _logger;

        public MessageQueueConnectionTester(IFileSystem fileSystem, ILoggerFactory loggerFactory)
        {
            _fileSystem = fileSystem;
            _loggerFactory = loggerFactory;
            _logger = loggerFactory?.CreateLogger<MessageQueueConnectionTester>();
        }

        public async Task<bool> TestConnectionAsync(MessageQueueClientConfiguration mqConfig, CancellationToken cancel)
        {
            Guard.AgainstNull(mqConfig, nameof(mqConfig));

            var bus = Bus.Factory.CreateUsingRabbitMq(configurator =>
            {
                configurator.SetBusName();
                configurator.ConfigureHost(mqConfig, _fileSystem, _loggerFactory);
            });

            using (var timeout = CancellationTokenSource.CreateLinkedTokenSource(cancel))
            {
                timeout.CancelAfter(CONNECT_TIMEOUT);
                try
                {
                    var handle = await bus.StartAsync(timeout.Token).ConfigureAwait(false);
                    await handle.Ready.WaitAsync(timeout.Token).ConfigureAwait(false);
                    return true;
                }
                catch (Exception ex) when (!cancel.IsCancellationRequested)
                {
                    _logger?.LogWarning(ex, "Could not connect to the message queue: {connection}", mqConfig.ToConnectionString(_fileSystem));
                    return false;
                }
                finally
                {
                    await bus.StopAsync(CancellationToken.None).ConfigureAwait(false);
                }
            }
        }
    }
}
