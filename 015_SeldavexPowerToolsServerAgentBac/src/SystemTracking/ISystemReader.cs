using System.Collections.Immutable;
using System.Threading;
using Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Server.Agent.Background.SystemTracking
{
    /// <summary>
    /// Reads this machine's hardware and operating system.
    /// </summary>
    public interface ISystemReader
    {
        IImmutableList<Cpu> GetCpus();

        long GetMemoryKB();

        IImmutableList<INetworkAdapterInfo> GetNetworkAdapters();

        string GetFriendlyName(CancellationToken cancel);
    }
}
