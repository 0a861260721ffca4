/*
 * Builds the agent's admin command set. The constructor first passes its dependencies to the base
 * commander, then creates one instance of each agent command and registers it, in array order.
 * Every command gets the same services, environment, file system, input, logger factory and
 * metrics logger. The startup configuration goes only to the base.
 */
using System;
using System.IO.Abstractions;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Configuration;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.CommandLine;
using Seldavex.PowerTools.Server.Common.Diagnostics;

namespace Seldavex.PowerTools.Server.Agent.Background.CommandLine
{
    internal class AgentAdminCommander : BaseAdminCommander
    {
        public AgentAdminCommander(
            IPowerToolsStartupConfiguration startupConfig,
            IServiceProvider services,
            IRmtApplicationEnvironment appEnvironment,
            IFileSystem fileSystem,
            ICommandInput input,
            ILoggerFactory loggerFactory,
            IMetricsLogger metricsLogger) :
            base(startupConfig, services, appEnvironment, fileSystem, input, loggerFactory, metricsLogger)
        {
            // The commands read the inherited Services, LoggerFactory and MetricsLogger properties
            // rather than the matching parameters, and they do so after the base constructor has
            // run. To expose another agent command, add an instance to this array.
            foreach (var command in new BaseCommand[] {
                new AgentZipLogsCommand(Services, appEnvironment, fileSystem, input, LoggerFactory, MetricsLogger),
                new AgentCleanupCommand(Services, appEnvironment, fileSystem, input, LoggerFactory, MetricsLogger),
                new AgentStatusCommand(Services, appEnvironment, fileSystem, input, LoggerFactory, MetricsLogger),
                new AgentGetConfigCommand(Services, appEnvironment, fileSystem, input, LoggerFactory, MetricsLogger),
                new AgentSetConfigCommand(Services, appEnvironment, fileSystem, input, LoggerFactory, MetricsLogger),
                new AgentSimulationCommand(Services, appEnvironment, fileSystem, input, LoggerFactory, MetricsLogger),
                new AgentWatchedLogsCommand(Services, appEnvironment, fileSystem, input, LoggerFactory, MetricsLogger),
                new AgentRegistrationCommand(Services, appEnvironment, fileSystem, input, LoggerFactory, MetricsLogger),
                new AgentSetupCommand(Services, appEnvironment, fileSystem, input, LoggerFactory, MetricsLogger),
                new AgentTrimSeldavexLogsCommand(Services, appEnvironment, fileSystem, input, LoggerFactory, MetricsLogger),
                new AgentDeregisterCommand(Services, appEnvironment, fileSystem, input, LoggerFactory, MetricsLogger),
                new AgentServiceSetupCommand(Services, appEnvironment, fileSystem, input, LoggerFactory, MetricsLogger),
                new AgentRotateMqCertificateCommand(Services, appEnvironment, fileSystem, input, LoggerFactory, MetricsLogger),
            })
            {
                // One call per command, made in array order.
                RegisterCommand(command);
            }
        }
    }
}
