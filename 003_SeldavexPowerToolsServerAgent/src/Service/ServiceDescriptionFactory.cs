/*
 * Describes the one agent service and builds its platform-specific service description on request.
 * ServiceDescriptionsByName is built from the static ServiceDescriptions list, keyed by Name.
 * GetWindowsService and GetLinuxService both look the requested name up in that dictionary and
 * throw for any unknown name. Windows attaches a HostWindowsServiceManager built from dependencies
 * resolved out of ServiceProvider. Linux pairs the description with a service file that runs the
 * agent executable found under ExecutableStartPath.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.IO;
using System.IO.Abstractions;
using System.Linq;
using System.Runtime.Versioning;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Configuration;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Service;

namespace Seldavex.PowerTools.Server.Agent.Service
{
    ///<inheritdoc/>
    public class ServiceDescriptionFactory : BaseServiceDescriptionFactory
    {
        ///<inheritdoc/>
        public override string HostServiceName { get; } = PowerToolsServiceNames.AGENT_SERVICE;
        ///<inheritdoc/>
        protected override IDictionary<string, IServiceDescription> ServiceDescriptionsByName { get; } = ServiceDescriptions.ToDictionary(d => d.Name);

        /// <summary>
        /// Holds one entry. ToDictionary throws on duplicate names, so every description added here
        /// needs a distinct Name.
        /// </summary>
        internal static IImmutableList<IServiceDescription> ServiceDescriptions { get; } = ImmutableArray.Create<IServiceDescription>(
            new ServiceDescription(
                PowerToolsServiceNames.AGENT_SERVICE,
                "Seldavex Resource Monitoring Tool Agent",
                "Agent service host for Seldavex Resource Monitoring Tool.",
                "--agent",
                1));

        ///<inheritdoc/>
        public ServiceDescriptionFactory(
            IServiceProvider serviceProvider,
            IPowerToolsStartupConfiguration startupConfig,
            IFileSystem fileSystem,
            ILogger<ServiceDescriptionFactory> logger)
            : base(
                  serviceProvider,
                  startupConfig,
                  fileSystem,
                  logger) { }

        ///<inheritdoc/>
        [SupportedOSPlatform("windows")]
        protected override IWindowsServiceDescription GetWindowsService(string serviceName)
        {
            if(!ServiceDescriptionsByName.TryGetValue(serviceName, out var description))
            {
                throw new ArgumentException($"Could not create Windows service description for service \"{serviceName}\".");
            }

            // Resolved before the name check, so a missing registration throws even for names that
            // get no manager.
            var userManager = ServiceProvider.GetRequiredService<IWindowsServiceUserManager>();
            var controlCommandRunner = ServiceProvider.GetRequiredService<IWindowsServiceControlCommandRunner>();
            // Stays null for any known name other than the agent service. A description added to
            // ServiceDescriptions without its own branch here gets a null manager.
            WindowsServiceManager? serviceManager = null;
            if(serviceName == PowerToolsServiceNames.AGENT_SERVICE)
            {
                serviceManager = new HostWindowsServiceManager(
                    FileSystem,
                    userManager,
                    controlCommandRunner,
                    StartupConfig,
                    ServiceProvider.GetRequiredService<IWindowsDirectoryPermissioner>(),
                    ServiceProvider.GetRequiredService<ILogger<HostWindowsServiceManager>>());
            }
            return new WindowsServiceDescription(description, serviceManager);
        }

        ///<inheritdoc/>
        protected override ILinuxServiceDescription GetLinuxService(string serviceName)
        {
            // Unknown names throw NotSupportedException here, while the Windows path throws
            // ArgumentException, so callers that catch by type must handle both.
            if(!ServiceDescriptionsByName.TryGetValue(serviceName, out var description))
            {
                throw new NotSupportedException($"Could not create Linux service description for service \"{serviceName}\".");
            }
            if(serviceName == PowerToolsServiceNames.AGENT_SERVICE)
            {
                return CreateLinuxHostDescription(description);
            }

            // Reached only by a name that is in the dictionary but has no Linux branch.
            throw new NotSupportedException($"Could not create Linux service description for service \"{serviceName}\".");
        }

        private ILinuxServiceDescription CreateLinuxHostDescription(IServiceDescription service)
        {
            // Path.Combine joins the two parts with the platform separator, so a start path of
            // "/opt/agent" gives "/opt/agent/tabrmt-agent".
            var executablePath = Path.Combine(ExecutableStartPath, "tabrmt-agent");

            return new LinuxServiceDescription(service, HostServiceFile(service.Name, service.DisplayName, executablePath));
        }
    }
}
