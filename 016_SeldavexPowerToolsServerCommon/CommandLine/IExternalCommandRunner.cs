using System;
using System.Threading;

namespace Seldavex.PowerTools.Server.Common.CommandLine
{
    /// <summary>
    /// Runs a program and collects what it writes.
    /// </summary>
    public interface IExternalCommandRunner
    {
        /// <summary>
        /// Runs <paramref name="command"/> with <paramref name="arguments"/>; the program is killed when it outlives <paramref name="timeout"/>
        /// or the run is cancelled. The run succeeds when the program ends in time with <paramref name="successExitCode"/>.
        /// </summary>
        /// <param name="workingDirectory">Null runs in the current directory.</param>
        /// <param name="standardInput">Text written to the program's standard input; null writes nothing.</param>
        ExternalCommandResult RunCommand(string command, string arguments, TimeSpan timeout, int successExitCode = 0,
            string workingDirectory = null, string standardInput = null, CancellationToken cancel = default);
    }
}
