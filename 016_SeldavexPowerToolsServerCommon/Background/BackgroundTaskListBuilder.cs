using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Seldavex.PowerTools.Server.Common.Background
{
    internal sealed class BackgroundTaskListBuilder : IAppendOnlyBackgroundTaskListBuilder
    {
        private readonly List<Task> _tasks = new List<Task>();

        public void Add(Task task)
        {
            if (task == null)
            {
                throw new ArgumentNullException(nameof(task));
            }
            lock (_tasks)
            {
                _tasks.Add(task);
            }
        }

        public Task[] ToArray()
        {
            lock (_tasks)
            {
                return _tasks.ToArray();
            }
        }
    }
}
