using System;
using System.Threading;
using System.Threading.Tasks;

namespace Seldavex.PowerTools.Server.Common
{
    public sealed class TaskDelayer : ITaskDelayer
    {
        public Task Delay(TimeSpan delay, CancellationToken cancel = default) => Task.Delay(delay, cancel);
    }
}
