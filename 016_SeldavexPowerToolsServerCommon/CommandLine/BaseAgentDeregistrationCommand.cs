using System;
using System.IO.Abstractions;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Server.Common.Diagnostics;

namespace Seldavex.PowerTools.Server.Common.CommandLine
{
    /// <summary>
    /// A command that removes this agent from the central server.
    /// </summary>
    public abstract class BaseAgentDeregistrationCommand : BaseCommand
    {
        protected BaseAgentDeregistrationCommand(IServiceProvider services, IRmtApplicationEnvironment appEnvironment, IFileSystem fileSystem, ICommandInput input,
            ILoggerFactory loggerFactory, IMetricsLogger metricsLogger, ICommandOutputWriter output = null)
            : base(services, appEnvironment, fileSystem, input, loggerFactory, metricsLogger, output)
        {
        }

        /// <summary>
        /// Asks the user to confirm; the answer defaults to no.
        /// </summary>
        protected bool PromptToDeregister() =>
            PromptYesNo("The agent will stop sending data to the RMT Server and must be registered again to resume. De-register the agent?", defaultValue: false);
    }
}
