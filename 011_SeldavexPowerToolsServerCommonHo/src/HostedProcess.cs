using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Configuration;
using Seldavex.PowerTools.Server.Common.Service;

namespace Seldavex.PowerTools.Server.Common.Host
{
    /// <summary>
    /// Owns one child process and keeps it alive. Start launches it and subscribes to its Exited
    /// event, and ProcessEnded restarts it after an exit. A non-zero positive exit code makes that
    /// restart wait a growing number of seconds, capped at sixty. ExitAsync sets a stopped flag
    /// that blocks further restarts, then tries a graceful shutdown before killing the child. A
    /// single-slot semaphore guards the process handle, the stopped flag and the backoff counter
    /// across the event thread and callers. Every method whose name ends in Unsafe expects that
    /// semaphore to be held already.
    /// </summary>
    public class HostedProcess : IDisposable
    {
        /// <summary>
        /// Total shutdown budget, including time spent waiting for the semaphore in ExitAsync.
        /// </summary>
        const int PROCESS_EXIT_MAX_WAIT_MS = 25_000;
        const int MAX_BACKOFF_SECONDS = 60;

        private readonly string _exeDir;
        private readonly string _exeName;
        private readonly Func<string> _argsFactory;
        private readonly Dictionary<string, string> _environmentVariables;
        private readonly ILogger _logger;
        private readonly Func<CancellationToken, Task<bool>> _publishShutdownMessage;

        private Process _proc;
        private bool _stopped;
        /// <summary>
        /// Seconds to sleep before the next restart. It rises by one per consecutive failing exit
        /// and returns to 1 after a clean start.
        /// </summary>
        private int _startProcessBackoffSeconds;

        /// <summary>
        /// Captured once so every child receives the host's PID in ptParentPid.
        /// </summary>
        private readonly int _currentPid;

        private readonly SemaphoreSlim _semaphore = new SemaphoreSlim(1, 1);

        private HostedProcess(string exeDir, string exeName, Func<string> argsFactory, Func<CancellationToken, Task<bool>> publishShutdownMessage,
            Dictionary<string, string> environmentVariables, ILogger logger)
        {
            _startProcessBackoffSeconds = 1;
            // A null directory means the current directory, and a relative one is made absolute
            // against it. For example, "bin" becomes "<current>/bin".
            _exeDir = exeDir ?? Environment.CurrentDirectory;
            if (!Path.IsPathRooted(_exeDir))
            {
                _exeDir = Path.Combine(Environment.CurrentDirectory, _exeDir);
            }
            _exeName = exeName;
            // Null delegates are replaced by no-ops. The child then gets null arguments, and
            // publishing a shutdown message reports false.
            _argsFactory = argsFactory ?? (() => null);
            _publishShutdownMessage = publishShutdownMessage ?? (_ => Task.FromResult(false));
            _environmentVariables = environmentVariables ?? new Dictionary<string, string>();
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));

            // The Process handle is only needed for its Id, so it is disposed immediately.
            using (var currentProc = System.Diagnostics.Process.GetCurrentProcess())
            {
                _currentPid = currentProc.Id;
            }
        }

        private void ProcessEnded(object sender, EventArgs e)
        {
            var backOff = false;
            _semaphore.Wait();
            try
            {
                // Ignores exits that arrive after ExitAsync, or from a process that has already
                // been replaced or cleared. This prevents a stale event from restarting a newer
                // child.
                if (_stopped || _proc == null || !ReferenceEquals(sender, _proc))
                {
                    return;
                }
                _proc.Exited -= ProcessEnded;
                _proc.Refresh();
                _logger.LogInformation($"Hosted process ended (PID: {_proc.Id}) with exit code {_proc.ExitCode}.");
                // Only positive exit codes trigger backoff. Zero or negative codes restart
                // immediately and reset the delay to 1 second.
                backOff = _proc.ExitCode > 0;
                _proc.Dispose();
                _proc = null;
            }
            finally
            {
                _semaphore.Release();
            }
            // Called after the semaphore is released because Start acquires it itself, and
            // SemaphoreSlim is not reentrant.
            Start(backOff);
        }

        public bool IsRunning
        {
            get
            {
                _semaphore.Wait();
                try
                {
                    return IsRunningUnsafe;
                }
                finally
                {
                    _semaphore.Release();
                }
            }
        }

        private bool IsRunningUnsafe
        {
            get
            {
                // Refresh is needed for HasExited to reflect the current OS state rather than
                // cached data.
                _proc?.Refresh();
                return _proc != null && !_proc.HasExited;
            }
        }

        private void KillAndDisposeChildProcessUnsafe()
        {
            if (_proc != null)
            {
                if (IsRunningUnsafe)
                {
                    // The Exited handler is removed before killing, so this deliberate kill does
                    // not trigger an automatic restart.
                    _proc.Exited -= ProcessEnded;
                    _logger.LogInformation("Killing process (PID: {pid})", _proc.Id);
                    _proc.Kill();
                }
                _proc.Dispose();
            }
            _proc = null;
        }

        private void Start(bool backOff)
        {
            _semaphore.Wait();
            try
            {
                // Automatic restarts are skipped once ExitAsync has set the stopped flag.
                if (_stopped)
                {
                    return;
                }
                // Clears any previous child first, so at most one process is tracked at a time.
                KillAndDisposeChildProcessUnsafe();
                if (backOff)
                {
                    // With the initial value 1, the first failing exit sleeps 2 seconds, the next
                    // 3, and so on, until the delay is held at 60.
                    _startProcessBackoffSeconds = (_startProcessBackoffSeconds + 1);
                    if (_startProcessBackoffSeconds > MAX_BACKOFF_SECONDS)
                    {
                        _startProcessBackoffSeconds = MAX_BACKOFF_SECONDS;
                    }
                    _logger.LogDebug("Backing off starting hosted process {exeName} for {backoffSeconds} seconds.", _exeName, _startProcessBackoffSeconds);
                    // The semaphore stays held during this sleep, so IsRunning and ExitAsync block
                    // until the restart finishes.
                    Thread.Sleep(_startProcessBackoffSeconds * 1000);
                }
                else
                {
                    if (_startProcessBackoffSeconds > 1)
                    {
                        _logger.LogDebug("Resetting start backoff time for hosted process {exeName}.", _exeName);
                    }
                    _startProcessBackoffSeconds = 1;
                }
                
                // The factory is evaluated on every start, so each restart can get fresh
                // arguments.
                var args = _argsFactory();

                _logger.LogInformation("Starting hosted process {exeName} with arguments: {args} in directory: {exeDir} with environment: {@env}...", 
                    _exeName, args, _exeDir, _environmentVariables);

                var processInfo = new ProcessStartInfo
                {
                    Arguments = args,
                    FileName = Path.Combine(_exeDir, _exeName),
                    UseShellExecute = false,
                    WorkingDirectory = _exeDir,
                    CreateNoWindow = true,
                    RedirectStandardInput = true,
                };
                foreach (var pair in _environmentVariables)
                {
                    // Entries with null or empty values are skipped instead of being set as empty
                    // variables.
                    if (!string.IsNullOrEmpty(pair.Value))
                    {
                        processInfo.EnvironmentVariables[pair.Key] = pair.Value;
                    }
                }
                
                // Set after the caller's variables, so it overrides any caller-supplied
                // ptParentPid.
                processInfo.EnvironmentVariables["ptParentPid"] = _currentPid.ToString();
                var environmentID = HostingEnvironmentHelper.GetInstanceId();
                if (!string.IsNullOrWhiteSpace(environmentID))
                {
                    processInfo.EnvironmentVariables["ptInstanceId"] = environmentID;
                }

                _proc = new Process { StartInfo = processInfo, EnableRaisingEvents = true };

                // The handler is attached before Start, so an immediate exit is still observed.
                // EnableRaisingEvents is required for Exited to fire at all.
                _proc.Exited += ProcessEnded;
                
                _proc.Start();

                _logger.LogInformation("Hosted process started (PID: {pid}).", _proc.Id);
            }
            finally
            {
                _semaphore.Release();
            }
        }

        public void Start()
        {
            _semaphore.Wait();
            // Clearing the flag lets a previously exited instance be restarted. Start(false) also
            // resets the backoff to 1 second.
            _stopped = false;
            _semaphore.Release();
            Start(false);
        }

        public async Task ExitAsync(CancellationToken cancel)
        {
            var timer = Stopwatch.StartNew();
            // A cancelled token here throws before the stopped flag is set.
            await _semaphore.WaitAsync(cancel);
            try
            {
                // Set first so any Exited event that races with shutdown is ignored by
                // ProcessEnded and Start.
                _stopped = true;
                if (_proc == null || !IsRunningUnsafe)
                {
                    return;
                }
                _proc.Exited -= ProcessEnded;
                _logger.LogInformation("Stopping hosted process (PID: {pid})...", _proc.Id);
                if (_proc.HasExited)
                {
                    _logger.LogWarning("Hosted process (PID: {pid}) has already been stopped.", _proc.Id);
                }
                else
                {
                    var procPid = _proc.Id;
                    // A linked source lets both graceful attempts be stopped once the process has
                    // exited or been killed, and also when the caller cancels.
                    using (var gracefulCancelSource = CancellationTokenSource.CreateLinkedTokenSource(cancel))
                    {
                        var gracefulCancelToken = gracefulCancelSource.Token;
                        // The shutdown message and the console Ctrl+C run in parallel. Whichever
                        // reaches the child first can end it, and neither result is required
                        // before waiting.
                        var hasSentShutdownMessageTask = Task.Run(async () =>
                        {
                            using (_logger.LogDebugOperation("Publishing shutdown message to process (PID: {pid})", procPid))
                            {
                                gracefulCancelToken.ThrowIfCancellationRequested();
                                return await _publishShutdownMessage(gracefulCancelToken);
                            }
                        }, gracefulCancelToken);
                        var consoleShutdownTask = Task.Run(async () =>
                        {
                            using (_logger.LogDebugOperation("Attempting console shutdown of process (PID: {pid})", procPid))
                            {
                                try
                                {
                                    gracefulCancelToken.ThrowIfCancellationRequested();
                                    await _proc.StandardInput.WriteAsync("\x3"); // Ctrl+C
                                    gracefulCancelToken.ThrowIfCancellationRequested();
                                    await _proc.StandardInput.FlushAsync();
                                    gracefulCancelToken.ThrowIfCancellationRequested();
                                    // Closing stdin after the Ctrl+C gives the child end-of-input
                                    // as a further shutdown signal.
                                    _proc.StandardInput.Close();
                                }
                                catch (ObjectDisposedException)
                                {
                                    // Fine.
                                    return;
                                }
                            }
                        }, gracefulCancelToken);

                        timer.Stop();
                        // The remaining budget is 25 seconds minus the time already spent. For
                        // example, 5,000 ms spent waiting for the semaphore leaves 20,000 ms. If
                        // the budget is used up, WaitForExit(0) fails at once and the process is
                        // killed.
                        var maxWaitTime = timer.ElapsedMilliseconds >= PROCESS_EXIT_MAX_WAIT_MS ? 0 : (PROCESS_EXIT_MAX_WAIT_MS - (int)timer.ElapsedMilliseconds);
                        if (_proc.WaitForExit(maxWaitTime))
                        {
                            _logger.LogInformation("Hosted process (PID: {pid}) responded to shutdown message with exit code {exitCode}.", _proc.Id, _proc.ExitCode);
                        }
                        else
                        {
                            _proc.Kill();
                            _logger.LogWarning("Hosted process (PID: {pid}) did not respond to shutdown message within the specified time, process was killed instead.", _proc.Id);
                        }
                        // Cancels whichever graceful attempt is still running so the awaits below
                        // finish promptly.
                        gracefulCancelSource.Cancel();
                        try
                        {
                            // Failures from the graceful attempts are only logged, because the
                            // process has already exited or been killed by this point.
                            await Task.WhenAll(hasSentShutdownMessageTask, consoleShutdownTask);
                        }
                        catch (OperationCanceledException)
                        {
                            // Fine.
                        }
                        catch (Exception ex)
                        {
                            _logger.LogWarning(ex, "Error from graceful shutdown attempt of process {pid}.", procPid);
                        }
                    }
                }

                _proc.Dispose();
                _proc = null;
            }
            finally
            {
                _semaphore.Release();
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
                    // Kills a still-running child and drops the handle.
                    KillAndDisposeChildProcessUnsafe();
                }
                
                _disposedValue = true;
            }
        }

        public void Dispose() => Dispose(disposing: true);

        #endregion

        private static HostedProcess Start(string exeName, Func<string> argsFactory, 
            Func<CancellationToken, Task<bool>> publishShutdownMessage, ILogger logger, string exeDir = null, Dictionary<string, string> environmentVariables = null)
        {
            var hostedProcess = new HostedProcess(exeDir, exeName, argsFactory, publishShutdownMessage, environmentVariables, logger);
            hostedProcess.Start();
            return hostedProcess;
        }

        public static HostedProcess StartSelfHostedWeb(string exeName, Func<string> serverUrlFactory, 
            Func<CancellationToken, Task<bool>> publishShutdownMessage, ILogger logger, string exeDir = null, Dictionary<string, string> environmentVariables = null)
        {
            Func<string> argsFactory = () => $"--urls {serverUrlFactory()}";

            return Start(exeName, argsFactory, publishShutdownMessage, logger, exeDir, environmentVariables);
        }

        public static HostedProcess StartCommandLine(string exeName, Func<CancellationToken, Task<bool>> publishShutdownMessage, ILogger logger, string exeDir = null,
            Dictionary<string, string> environmentVariables = null)
        {
            return Start(exeName, null, publishShutdownMessage, logger, exeDir, environmentVariables);
        }
    }
}
