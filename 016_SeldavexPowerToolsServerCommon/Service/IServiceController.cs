using System.Threading;
using Seldavex.PowerTools.Server.Common.CommandLine;

namespace Seldavex.PowerTools.Server.Common.Service
{
    /// <summary>
    /// Queries, starts and stops an installed service by name.
    /// </summary>
    public interface IServiceController
    {
        ServiceTestResult Test(string serviceName, CancellationToken cancel);

        bool Start(string serviceName, CancellationToken cancel, ICommandOutputWriter output = null);

        bool Stop(string serviceName, CancellationToken cancel, ICommandOutputWriter output = null);
    }
}
