using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Seldavex.PowerTools.Server.Common.Background
{
    /// <summary>
    /// Runs tasks on its own threads of the given priority, so that they are not held up when the thread pool is busy.
    /// </summary>
    internal sealed class PriorityTaskScheduler : TaskScheduler, IDisposable
    {
        private readonly BlockingCollection<Task> _queue = new BlockingCollection<Task>();
        private readonly List<Thread> _threads = new List<Thread>();

        public PriorityTaskScheduler(int threadCount, ThreadPriority priority, string name)
        {
            for (var i = 0; i < threadCount; i++)
            {
                var thread = new Thread(Work) { IsBackground = true, Priority = priority, Name = $"{name} {i + 1}" };
                _threads.Add(thread);
                thread.Start();
            }
        }

        public override int MaximumConcurrencyLevel => _threads.Count;

        private void Work()
        {
            foreach (var task in _queue.GetConsumingEnumerable())
            {
                TryExecuteTask(task);
            }
        }

        protected override void QueueTask(Task task) => _queue.Add(task);

        protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued) =>
            _threads.Contains(Thread.CurrentThread) && TryExecuteTask(task);

        protected override IEnumerable<Task> GetScheduledTasks() => _queue.ToArray();

        /// <summary>
        /// Lets the threads finish the queued tasks and end.
        /// </summary>
        public void Dispose() => _queue.CompleteAdding();
    }
}
