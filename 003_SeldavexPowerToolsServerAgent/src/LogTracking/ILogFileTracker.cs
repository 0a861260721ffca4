using System.Threading;
using System.Threading.Tasks;

namespace Seldavex.PowerTools.Server.Agent.LogTracking
{
    /// <summary>
    /// Remembers how far each log file has been read.
    /// </summary>
    public interface ILogFileTracker
    {
        Task<ILogFileTrackerTransaction> BeginTransactionAsync(CancellationToken cancellationToken);

        Task CleanupAsync(CancellationToken cancellationToken);
    }
}
