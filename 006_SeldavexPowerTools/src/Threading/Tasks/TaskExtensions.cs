namespace Seldavex.PowerTools.Threading.Tasks
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    ///     TaskExtensions
    /// </summary>
    public static class TaskExtensions
    {
        /// <summary>
        ///     Continues the only on ran to completion.
        /// </summary>
        /// <param name="task">The task.</param>
        /// <param name="continuationAction">The continuation action.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>Task.</returns>
        public static Task ContinueOnlyOnRanToCompletion(this Task task, Action<Task> continuationAction,
            CancellationToken cancellationToken)
        {
            // The continuation is skipped for faulted or cancelled tasks, and it runs on the
            // thread pool, not on the caller's synchronization context.
            return task.ContinueWith(continuationAction, cancellationToken, TaskContinuationOptions.OnlyOnRanToCompletion,
                TaskScheduler.Default);
        }
    }
}
