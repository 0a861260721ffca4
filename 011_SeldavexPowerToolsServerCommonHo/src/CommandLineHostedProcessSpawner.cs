/*
 * Supplies the concrete spawner that launches a plain command-line executable. The base class
 * decides when to start or stop the process, and this class only chooses how a new one is created.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;

namespace Seldavex.PowerTools.Server.Common.Host
{
    public sealed class CommandLineHostedProcessSpawner : HostedProcessSpawner
    {
        public CommandLineHostedProcessSpawner(
            string applicationName,
            string exeName,
            string exeDirectory,
            Dictionary<string, string> envVars,
            System.Func<CancellationToken, Task<bool>> publishShutdownMessage,
            ILogger logger)
            : base(applicationName, exeName, exeDirectory, envVars, publishShutdownMessage, logger)
        {
            
        }

        protected override HostedProcess StartNewProcess()
        {
            // The child gets no command-line arguments. Each call builds a new HostedProcess and
            // starts it at once, with automatic restart on exit.
            return HostedProcess.StartCommandLine(ExeName, PublishShutdownMessage, Logger, ExeDirectory, EnvironmentVariables);
        }
    }
}
