using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Common.Messaging;

namespace Seldavex.PowerTools.Server.Agent.Background.ServerMonitoring
{
    /// <summary>
    /// Publishes this machine's system specs.
    /// </summary>
    public interface ISystemSpecsCollector
    {
        Task CollectSystemSpecsAsync(IMessageQueueClient messageQueue, CancellationToken cancel);
    }
}
