using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;

namespace Seldavex.PowerTools.Server.Common
{
    /// <summary>
    /// Logs a failed task and restarts it after a pause; a task that ends normally, or ends by cancellation, is not restarted.
    /// </summary>
    public sealed class ImportunateTaskRunner : IImportunateTaskRunner
    {
        public static readonly TimeSpan RestartDelay = TimeSpan.FromSeconds(10);

        private readonly ILogger _logger;
        private readonly ITaskDelayer _delayer;

        public ImportunateTaskRunner(ILogger<ImportunateTaskRunner> logger, ITaskDelayer delayer)
        {
            _logger = logger;
            _delayer = delayer;
        }

        public async Task ExecuteAsync(string name, Func<Task> action, CancellationToken cancel)
        {
            while (!cancel.IsCancellationRequested)
            {
                try
                {
                    await action();
                    return;
                }
                catch (OperationCanceledException) when (cancel.IsCancellationRequested)
                {
                    return;
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, "Task {taskName} failed; restarting it in {delay}.", name, RestartDelay);
                }

                try
                {
                    await _delayer.Delay(RestartDelay, cancel);
                }
                catch (OperationCanceledException)
                {
                    return;
                }
            }
        }
    }
}
