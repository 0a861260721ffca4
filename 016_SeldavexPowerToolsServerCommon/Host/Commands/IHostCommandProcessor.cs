using System.Threading;
using System.Threading.Tasks;

namespace Seldavex.PowerTools.Server.Common.Host.Commands
{
    /// <summary>
    /// Handles the host's own command-line commands before the service runs.
    /// </summary>
    public interface IHostCommandProcessor
    {
        Task<HostCommandResult> ProcessAsync(string[] args, CancellationToken cancel);

        /// <summary>
        /// Ends the process with the error exit code when the service management steps reported errors.
        /// </summary>
        void CheckForErrorsAndExit();
    }
}
