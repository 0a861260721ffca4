using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Serilog.Context;

namespace Seldavex.PowerTools.Server.Common.Host
{
    /// <summary>
    /// Lets a caller switch a managed child process on or off through UpdateProcessAsync.
    /// Subclasses decide how a HostedProcess is created. Turning the process on when it is already
    /// running does nothing. In every other case the current HostedProcess is exited and disposed,
    /// and a new one is started only when requested. Errors from exiting or starting are logged and
    /// swallowed, so callers never see them.
    /// </summary>
    public abstract class HostedProcessSpawner : IDisposable
    {
        /// <summary>
        /// Null when no process has been started, or after it has been exited or failed to start.
        /// </summary>
        private HostedProcess _hostedProc;
        protected readonly Dictionary<string, string> EnvironmentVariables;
        protected readonly ILogger Logger;
        protected readonly Func<CancellationToken, Task<bool>> PublishShutdownMessage;

        public string ApplicationName { get; }
        public string ExeName { get; }
        public string ExeDirectory { get; }

        public HostedProcessSpawner(string applicationName, string exeName, string exeDirectory,
            Dictionary<string, string> envVars, Func<CancellationToken, Task<bool>> publishShutdownMessage,
            ILogger logger)
        {
            ApplicationName = applicationName;
            ExeName = exeName;
            ExeDirectory = exeDirectory;
            EnvironmentVariables = envVars ?? throw new ArgumentNullException(nameof(envVars));
            PublishShutdownMessage = Guard.AgainstNull(publishShutdownMessage, nameof(publishShutdownMessage));
            Logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        private async Task ExitProcessAsync(CancellationToken cancel)
        {
            if (_hostedProc != null)
            {
                // Waits for graceful shutdown or kill before disposing, so the handle is never
                // disposed under a running shutdown.
                await _hostedProc.ExitAsync(cancel);
                _hostedProc.Dispose();
                _hostedProc = null;
            }
        }

        protected abstract HostedProcess StartNewProcess();

        public async Task UpdateProcessAsync(bool runProcess, CancellationToken cancel)
        {
            if (runProcess)
            {
                // A null or dead process falls through, so a process that stopped is replaced by a
                // fresh one.
                if (_hostedProc?.IsRunning ?? false)
                {
                    return;
                }
            }

            // These properties tag every log line written during the exit and start below with the
            // application and executable names.
            using (LogContext.PushProperty("ApplicationName", ApplicationName))
            using (LogContext.PushProperty("ExeName", ExeName))
            {
                try
                {
                    await ExitProcessAsync(cancel);
                }
                catch (Exception ex)
                {
                    Logger.LogError(ex, "Error exiting process");
                }
                // With runProcess false, the call only stops the current process.
                if (!runProcess)
                {
                    return;
                }
                try
                {
                    // If creation throws, _hostedProc stays null, and the next
                    // UpdateProcessAsync(true) tries again.
                    _hostedProc = StartNewProcess();
                }
                catch (Exception ex)
                {
                    Logger.LogError(ex, "Error starting new process");
                }
            }
        }
        
        #region IDisposable

        private bool _disposedValue;

        protected virtual void Dispose(bool disposing)
        {
            if (!_disposedValue)
            {
                if (disposing)
                {
                    _hostedProc?.Dispose();
                }
                
                _disposedValue = true;
            }
        }

        public void Dispose() => Dispose(disposing: true);

        #endregion
    }
}
