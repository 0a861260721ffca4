using System.Threading;
using System.Threading.Tasks;

namespace Seldavex.PowerTools.Server.Common.Background.Processing
{
    /// <summary>
    /// One run of a repeated piece of background work.
    /// </summary>
    public interface IBackgroundTask
    {
        Task ProcessAsync(IBackgroundTaskProcessingContext context, CancellationToken cancel);
    }
}
