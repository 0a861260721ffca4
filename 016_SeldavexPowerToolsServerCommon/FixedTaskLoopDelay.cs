using System;

namespace Seldavex.PowerTools.Server.Common
{
    /// <summary>
    /// The pause between two runs of a periodic task.
    /// </summary>
    public sealed class FixedTaskLoopDelay
    {
        public FixedTaskLoopDelay(TimeSpan delay)
        {
            Delay = delay;
        }

        public TimeSpan Delay { get; }
    }
}
