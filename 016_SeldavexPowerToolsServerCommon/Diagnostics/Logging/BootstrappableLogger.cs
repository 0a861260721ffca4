using System;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace Seldavex.PowerTools.Server.Common.Diagnostics.Logging
{
    /// <summary>
    /// Logs through the host's logging once the services provide an <see cref="ILoggerFactory"/>, and through the bootstrap log otherwise.
    /// </summary>
    public sealed class BootstrappableLogger<T> : IBootstrappableLogger<T>
    {
        private readonly IBootstrapLog _bootstrapLog;
        private readonly IServiceProvider _services;
        private ILogger _logger;

        public BootstrappableLogger(IBootstrapLog bootstrapLog, IServiceProvider services)
        {
            _bootstrapLog = bootstrapLog;
            _services = services;
        }

        private ILogger Logger => (_logger ??= _services?.GetService<ILoggerFactory>()?.CreateLogger<T>()) ?? _bootstrapLog;

        public IDisposable BeginScope<TState>(TState state) where TState : notnull => Logger.BeginScope(state);

        public bool IsEnabled(LogLevel logLevel) => Logger.IsEnabled(logLevel);

        public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception exception, Func<TState, Exception, string> formatter)
            => Logger.Log(logLevel, eventId, state, exception, formatter);
    }
}
