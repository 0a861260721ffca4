using System.Threading;
using Seldavex.PowerTools.Server.Common.CommandLine;

namespace Seldavex.PowerTools.Server.Common.Service
{
    /// <summary>
    /// Installs and controls systemd services.
    /// </summary>
    public interface ILinuxServiceManager
    {
        bool Install(ILinuxServiceDescription service, CancellationToken cancel, ICommandOutputWriter output = null);

        bool Uninstall(ILinuxServiceDescription service, CancellationToken cancel, ICommandOutputWriter output = null);

        bool Start(string serviceName, CancellationToken cancel, ICommandOutputWriter output = null);

        bool Stop(string serviceName, CancellationToken cancel, ICommandOutputWriter output = null);
    }
}
