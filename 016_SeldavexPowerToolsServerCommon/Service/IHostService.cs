using System.Threading;
using System.Threading.Tasks;

namespace Seldavex.PowerTools.Server.Common.Service
{
    /// <summary>
    /// The work a service host runs, whether as a Windows service, a systemd service or in the console.
    /// </summary>
    public interface IHostService
    {
        Task StartAsync(CancellationToken cancel);

        Task StopAsync(CancellationToken cancel);
    }
}
