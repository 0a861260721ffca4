using System;
using System.IO;
using Microsoft.Extensions.Logging;

namespace Seldavex.PowerTools.Server.Common.Diagnostics.Logging
{
    /// <summary>
    /// Appends startup log lines to <c>bootstrap-yyyyMMdd.log</c> in the given folder, which is created when needed.
    /// Writes are serialized, so several threads may log at once.
    /// </summary>
    public sealed class BootstrapLog : IBootstrapLog
    {
        private readonly object _lock = new object();

        public BootstrapLog(string logDirectory)
        {
            LogDirectory = logDirectory ?? throw new ArgumentNullException(nameof(logDirectory));
        }

        public string LogDirectory { get; }

        public IDisposable BeginScope<TState>(TState state) where TState : notnull => null;

        public bool IsEnabled(LogLevel logLevel) => logLevel != LogLevel.None;

        public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception exception, Func<TState, Exception, string> formatter)
        {
            if (!IsEnabled(logLevel))
            {
                return;
            }
            var now = DateTimeOffset.Now;
            var line = $"{now:yyyy-MM-dd HH:mm:ss.fff zzz} [{logLevel}]{(eventId.Id != 0 ? $" ({eventId.Id})" : string.Empty)} {formatter(state, exception)}";
            if (exception != null)
            {
                line += Environment.NewLine + exception;
            }
            lock (_lock)
            {
                Directory.CreateDirectory(LogDirectory);
                File.AppendAllText(Path.Combine(LogDirectory, $"bootstrap-{now:yyyyMMdd}.log"), line + Environment.NewLine);
            }
        }
    }
}
