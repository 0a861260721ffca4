using System.Threading;
using System.Threading.Tasks;

namespace Seldavex.PowerTools.Server.Common.Diagnostics
{
    /// <summary>
    /// Watches a set of log files and hands on what is written to them, until cancelled.
    /// </summary>
    public interface ILogWatcher
    {
        Task StartWatchingAsync(CancellationToken cancel);
    }
}
