/*
 * Registers the agent's dependency-injection services in two flavours that share a private
 * platform-and-settings step. AddAgentHostServices and AddAgentServices each run
 * AddAgentSetupSettingsServices first, then AddCommonServices with SetupSettings and a log-level
 * callback, then their own registrations. The host flavour adds a scoped service description
 * factory, while the full agent flavour adds Tableau configuration, environment, master
 * registration and message-queue registration services. Both map the agent and server status
 * caches onto one singleton. Registrations only describe services, and nothing is built until a
 * provider resolves them.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Configuration;
using Seldavex.PowerTools.Server.Agent.Configuration;
using Seldavex.PowerTools.Server.Agent.LogTracking;
using Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring;
using Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.Httpd;
using Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.Hyper;
using Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.VizQL;
using Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.VizQL.Backgrounder;
using Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.VizQL.VizQLServer;
using Seldavex.PowerTools.Server.Agent.TableauServer;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Diagnostics.Logging;
using Seldavex.PowerTools.Server.Common.Messaging.Agent.Registration;
using Seldavex.PowerTools.Server.Common.Processing;
using Seldavex.PowerTools.Server.Common.Processing.StatusChanges;
using Seldavex.PowerTools.Server.Common.Service;

namespace Seldavex.PowerTools.Server.Agent
{
    /// <summary>
    /// Contains extension methods for the <see cref="IServiceCollection" /> interface.
    /// </summary>
    public static class IServiceCollectionExtensions
    {
        /// <summary>
        /// Adds the common Agent setup settings services to the service collection.
        /// </summary>
        /// <param name="services"></param>
        /// <returns></returns>
        private static IServiceCollection AddAgentSetupSettingsServices(
            this IServiceCollection services)
        {
            // The platform check decides which install finder and directory info factory are
            // registered; on an OS that is neither Windows nor Linux, neither is registered, so
            // resolving anything that depends on them fails.
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                services.AddSingleton<ITableauServerInstallFinder, WindowsTableauServerInstallFinder>()
                        .AddSingleton<ITableauServerDirectoryInfoFactory, WindowsTableauServerDirectoryInfoFactory>()
                    ;
            }
            else if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
            {
                // Only Linux gets the bash environment configuration, which is registered
                // alongside the Linux finder and factory.
                services.AddSingleton<ILinuxEnvironmentBashConfiguration, LinuxEnvironmentBashConfiguration>()
                        .AddSingleton<ITableauServerInstallFinder, LinuxTableauServerInstallFinder>()
                        .AddSingleton<ITableauServerDirectoryInfoFactory, LinuxTableauServerDirectoryInfoFactory>()
                    ;
            }

            // The message-queue settings group is not a separate object: the factory resolves the
            // ISetupSettings singleton and returns its MessageQueue property once, on first
            // request, and that result is then cached.
            services.AddSingleton<IAgentSettings, AgentSettings>()
                    .AddSingleton<ISetupSettings, SetupSettings>()
                    .AddSingleton<IMessageQueueClientSettingsGroup>((IServiceProvider x) => x.GetRequiredService<ISetupSettings>().MessageQueue)
                ;

            return services;
        }

        /// <summary>
        /// Adds the Agent host services used only in the agent-specific Host project to the service collection.
        /// </summary>
        /// <param name="services"></param>
        /// <param name="startupConfig"></param>
        /// <param name="getLogLevel"></param>
        /// <param name="logSubdirectoryName"></param>
        /// <param name="bootstrapLog">Bootstrap logging. This is meant to be provided when adding services in the Worker Project for agent.</param>
        /// <returns></returns>
        public static IServiceCollection AddAgentHostServices(
            this IServiceCollection services,
            IPowerToolsStartupConfiguration startupConfig,
            Func<ISetupSettings, LogLevel> getLogLevel,
            string logSubdirectoryName,
            IBootstrapLog bootstrapLog)
        {
            // Supplies the ISetupSettings registration that the log-level callback below resolves.
            services.AddAgentSetupSettingsServices();

            // The log level is not read here; the callback resolves ISetupSettings from the
            // provider when it runs and hands it to getLogLevel. IPowerToolsServerStatusCache is
            // forwarded to the IPowerToolsAgentStatusCache singleton, so both interfaces return
            // the same StaticPowerToolsAgentStatusCache instance, and the service description
            // factory is scoped, giving one instance per scope.
            services.AddCommonServices<SetupSettings>(
                        startupConfig,
                        logSubdirectoryName,
                        (p) => getLogLevel(p.GetRequiredService<ISetupSettings>()),
                        bootstrapLog
                    )
                    .AddSingleton<IPowerToolsAgentStatusCache, StaticPowerToolsAgentStatusCache>()
                    .AddSingleton<IPowerToolsServerStatusCache>(p => p.GetRequiredService<IPowerToolsAgentStatusCache>())
                    .AddScoped<IServiceDescriptionFactory, Service.ServiceDescriptionFactory>()
                ;

            return services;
        }

        /// <summary>
        /// Adds the Agent services needed to start an Agent process by both the Host (legacy Command-line) and Worker (ASP.Net Core Project) projects.
        /// </summary>
        /// <param name="services"></param>
        /// <param name="startupConfig"></param>
        /// <param name="getLogLevel"></param>
        /// <param name="logSubdirectoryName"></param>
        /// <param name="bootstrapLog">Bootstrap logging. This is meant to be provided when adding services in the Worker Project for agent.</param>
        /// <returns></returns>
        public static IServiceCollection AddAgentServices(
            this IServiceCollection services,
            IPowerToolsStartupConfiguration startupConfig,
            Func<ISetupSettings, LogLevel> getLogLevel,
            string logSubdirectoryName,
            IBootstrapLog bootstrapLog)
        {
            // Each public method adds the setup registrations itself, so calling both on one
            // collection adds them twice, and a single-service resolve then uses the later
            // registration.
            services.AddAgentSetupSettingsServices();

            // Uses the same common setup and deferred log-level callback as the host method.
            // ITableauAgentEnvironment is produced by calling BuildAgentEnvironment on the builder
            // singleton the first time it is requested and then reused; unlike
            // AddAgentHostServices, no IServiceDescriptionFactory is registered here.
            services.AddCommonServices<SetupSettings>(
                        startupConfig,
                        logSubdirectoryName,
                        (p) => getLogLevel(p.GetRequiredService<ISetupSettings>()),
                        bootstrapLog
                    )

                    .AddSingleton<ITableauConfigReader, WorkgroupYamlConfigReader>()
                    .AddSingleton<ITableauServerEnvironmentVariables, TableauServerEnvironmentVariables>()
                    .AddSingleton<IFileHistorySerializerFactory, FileHistorySerializerFactory>()
                    .AddSingleton<ITableauServerUrlParser, TableauServerUrlParser>()
                    .AddSingleton<ITableauServerLogEnvironmentFactory, TableauServerLogEnvironmentFactory>()
                    .AddSingleton<ITableauAgentEnvironmentBuilder, TableauAgentEnvironmentBuilder>()
                    .AddSingleton<ITableauAgentEnvironment>(
                        p => p
                            .GetRequiredService<ITableauAgentEnvironmentBuilder>()
                            .BuildAgentEnvironment()
                    )
                    .AddSingleton<IPowerToolsAgentStatusCache, StaticPowerToolsAgentStatusCache>()
                    .AddSingleton<IPowerToolsServerStatusCache>(p => p.GetRequiredService<IPowerToolsAgentStatusCache>())
                    .AddSingleton<IMasterRegistrationApiFactory, MasterRegistrationApiFactory>()
                    .AddSingleton<IAgentRegistrationMessageQueueClient, AgentRegistrationMessageQueueClient>()
                ;

            // Returned so further registrations can be chained, as with the host method.
            return services;
        }
    }
}
