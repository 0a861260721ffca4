using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Seldavex.PowerTools.Server.Common.Diagnostics.MetricAttributes;

namespace Seldavex.PowerTools.Server.Common.Background.Processing
{
    /// <summary>
    /// Runs a background task again and again with a fixed pause between runs, until cancelled.
    /// Each run gets a new <typeparamref name="T"/> from its own service scope; a failed run is logged and the next run follows as usual.
    /// </summary>
    public static class PeriodicTask<T> where T : IBackgroundTask
    {
        /// <param name="scheduler">Where the runs execute; null for the thread pool.</param>
        public static Task StartAsync(IServiceProvider services, TaskTypeValue taskType, FixedTaskLoopDelay delay, TaskScheduler scheduler, CancellationToken cancel)
        {
            return Task.Factory.StartNew(() => RunAsync(services, taskType, delay, cancel), cancel, TaskCreationOptions.DenyChildAttach, scheduler ?? TaskScheduler.Default)
                .Unwrap();
        }

        private static async Task RunAsync(IServiceProvider services, TaskTypeValue taskType, FixedTaskLoopDelay delay, CancellationToken cancel)
        {
            var logger = (ILogger)services.GetService<ILogger<T>>() ?? NullLogger.Instance;
            while (!cancel.IsCancellationRequested)
            {
                try
                {
                    using var scope = services.CreateScope();
                    var task = ActivatorUtilities.GetServiceOrCreateInstance<T>(scope.ServiceProvider);
                    await task.ProcessAsync(new Context(taskType), cancel);
                }
                catch (OperationCanceledException) when (cancel.IsCancellationRequested)
                {
                    return;
                }
                catch (Exception ex)
                {
                    logger.LogError(ex, "Periodic task {taskType} failed; it runs again in {delay}.", taskType, delay.Delay);
                }

                try
                {
                    await Task.Delay(delay.Delay, cancel);
                }
                catch (OperationCanceledException)
                {
                    return;
                }
            }
        }

        private sealed class Context : IBackgroundTaskProcessingContext
        {
            public Context(TaskTypeValue taskType)
            {
                TaskType = taskType;
            }

            public TaskTypeValue TaskType { get; }
        }
    }
}
