/*
 * Logger and logger factory types that discard everything. IsEnabled is false for every level, Log
 * does nothing, and scopes are empty disposables. Each type has a private constructor and one
 * shared Default instance. The factory returns the non-generic NullLogger.Default for every
 * category, so these can be passed wherever an ILogger or ILoggerFactory is required.
 */
using System;

using Microsoft.Extensions.Logging;

namespace Seldavex.PowerTools.Server.Logging
{
    /// <summary>
    /// Implements both ILogger&lt;T&gt; and ILogger, so the same instance fits either parameter
    /// type.
    /// </summary>
    internal class NullLogger<T> : ILogger<T>, ILogger
    {
        internal static readonly NullLogger<T> Default = new NullLogger<T>();

        private NullLogger()
        {
        }

        public IDisposable BeginScope<TState>(TState state)
        {
            // Returns a new, inert scope on each call, so using blocks around BeginScope keep
            // working unchanged.
            return new EmptyScope();
        }

        public bool IsEnabled(LogLevel logLevel)
        {
            return false;
        }

        public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception exception, Func<TState, Exception, string> formatter)
        {
        }

        internal class EmptyScope : IDisposable
        {
            public void Dispose()
            {
            }
        }
    }

    internal class NullLogger : ILogger
    {
        internal static readonly NullLogger Default = new NullLogger();

        private NullLogger()
        {
        }

        public IDisposable BeginScope<TState>(TState state)
        {
            return new EmptyScope();
        }

        public bool IsEnabled(LogLevel logLevel)
        {
            return false;
        }

        public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception exception, Func<TState, Exception, string> formatter)
        {
        }

        internal class EmptyScope : IDisposable
        {
            public void Dispose()
            {
            }
        }
    }

    internal class NullLoggerFactory : ILoggerFactory
    {
        internal static readonly NullLoggerFactory Default = new NullLoggerFactory();

        private NullLoggerFactory()
        {
        }

        /// <summary>
        /// Added providers are ignored, so the factory keeps handing out the null logger.
        /// </summary>
        public void AddProvider(ILoggerProvider provider) { }

        public ILogger CreateLogger(string categoryName) => NullLogger.Default;

        /// <summary>
        /// There is nothing to release, and disposing does not affect the shared Default instance
        /// used elsewhere.
        /// </summary>
        public void Dispose() { }

    }
}
