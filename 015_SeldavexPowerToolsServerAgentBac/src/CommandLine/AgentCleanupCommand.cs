/*
 * Gives the agent its cleanup command: all behaviour comes from BaseCleanupCommand, and the
 * constructor only forwards its six dependencies unchanged, so the agent commander can create it
 * the same way as its other commands.
 */
using System;
using System.IO.Abstractions;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.CommandLine;
using Seldavex.PowerTools.Server.Common.Diagnostics;

namespace Seldavex.PowerTools.Server.Agent.Background.CommandLine
{
    public class AgentCleanupCommand : BaseCleanupCommand
    {
        public AgentCleanupCommand(IServiceProvider services, IRmtApplicationEnvironment appEnvironment, IFileSystem fileSystem, ICommandInput input, ILoggerFactory loggerFactory, IMetricsLogger metricsLogger)
            : base(services, appEnvironment, fileSystem, input, loggerFactory, metricsLogger)
        {
        }
    }
}
