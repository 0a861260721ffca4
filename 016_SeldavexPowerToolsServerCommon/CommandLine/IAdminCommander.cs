using System.Threading;
using System.Threading.Tasks;

namespace Seldavex.PowerTools.Server.Common.CommandLine
{
    /// <summary>
    /// Runs the admin command the command line names.
    /// </summary>
    public interface IAdminCommander
    {
        /// <summary>
        /// True when the arguments hold a command word (not an option): a command, <c>help</c>, or an unknown word the commander refuses.
        /// </summary>
        bool IsCommand(string[] args);

        /// <summary>
        /// Runs the named command with the options after it, or writes the help; returns the exit code.
        /// </summary>
        Task<int> ExecuteAsync(string[] args, CancellationToken cancel);
    }
}
