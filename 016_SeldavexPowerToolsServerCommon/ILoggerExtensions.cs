using System;
using System.Diagnostics;
using Microsoft.Extensions.Logging;

namespace Seldavex.PowerTools.Server.Common
{
    public static class ILoggerExtensions
    {
        /// <summary>
        /// Logs the start of an operation at debug level; disposing the result logs its end and duration.
        /// </summary>
        public static IDisposable LogDebugOperation(this ILogger logger, string messageTemplate, params object[] args)
        {
            return new DebugOperation(logger, messageTemplate, args);
        }

        private sealed class DebugOperation : IDisposable
        {
            private readonly ILogger _logger;
            private readonly string _messageTemplate;
            private readonly object[] _args;
            private readonly Stopwatch _stopwatch = Stopwatch.StartNew();

            public DebugOperation(ILogger logger, string messageTemplate, object[] args)
            {
                _logger = logger;
                _messageTemplate = messageTemplate;
                _args = args ?? Array.Empty<object>();
                _logger.LogDebug("Starting: " + _messageTemplate, _args);
            }

            public void Dispose()
            {
                _stopwatch.Stop();
                var args = new object[_args.Length + 1];
                _args.CopyTo(args, 0);
                args[_args.Length] = _stopwatch.Elapsed;
                _logger.LogDebug("Finished: " + _messageTemplate + " [Duration: {duration}]", args);
            }
        }
    }
}
