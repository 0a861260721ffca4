using System;
using System.Threading;
using System.Threading.Tasks;

namespace Seldavex.PowerTools.Server.Common
{
    /// <summary>
    /// Waits, so that code which waits can be run without waiting.
    /// </summary>
    public interface ITaskDelayer
    {
        Task Delay(TimeSpan delay, CancellationToken cancel = default);
    }
}
