using System;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Common.CommandLine;
using Seldavex.PowerTools.Server.Common.Host.Commands;

namespace Seldavex.PowerTools.Server.Agent.Host
{
    /// <summary>
    /// The agent host has no commands of its own: every run goes on to run or manage the service.
    /// </summary>
    public class AgentHostCommandProcessor : IHostCommandProcessor
    {
        public Task<HostCommandResult> ProcessAsync(string[] args, CancellationToken cancel)
            => Task.FromResult(HostCommandResult.RunService);

        /// <summary>
        /// The service management steps record their errors in the exit code.
        /// </summary>
        public void CheckForErrorsAndExit()
        {
            if (Environment.ExitCode >= ExitCodes.ERROR)
            {
                Environment.Exit(Environment.ExitCode);
            }
        }
    }
}
