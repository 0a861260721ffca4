using System.Threading;
using Seldavex.PowerTools.Server.Common.CommandLine;

namespace Seldavex.PowerTools.Server.Common.Service
{
    public interface IWindowsServiceControlCommandRunner
    {
        /// <summary>
        /// Sets the account the installed service runs as.
        /// </summary>
        bool RunSetUserCommand(IWindowsServiceDescription service, WindowsServiceUser user, CancellationToken cancel);
    }
}
