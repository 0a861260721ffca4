using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Abstractions;
using System.Linq;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Configuration;
using Seldavex.PowerTools.Server.Common.CommandLine;

namespace Seldavex.PowerTools.Server.Common.Service
{
    public abstract class BaseServiceDescriptionFactory : IServiceDescriptionFactory
    {
        /// <summary>
        /// Where systemd reads the unit files of installed services.
        /// </summary>
        public const string SYSTEMD_UNIT_DIRECTORY = "/etc/systemd/system";

        protected BaseServiceDescriptionFactory(IServiceProvider serviceProvider, IPowerToolsStartupConfiguration startupConfig, IFileSystem fileSystem, ILogger logger)
        {
            ServiceProvider = serviceProvider;
            StartupConfig = startupConfig;
            FileSystem = fileSystem;
            Logger = logger;
        }

        protected IServiceProvider ServiceProvider { get; }

        protected IPowerToolsStartupConfiguration StartupConfig { get; }

        protected IFileSystem FileSystem { get; }

        protected ILogger Logger { get; }

        /// <summary>
        /// The directory of the running executable.
        /// </summary>
        protected string ExecutableStartPath => AppContext.BaseDirectory;

        /// <summary>
        /// The name of the service the host runs as.
        /// </summary>
        public abstract string HostServiceName { get; }

        protected abstract IDictionary<string, IServiceDescription> ServiceDescriptionsByName { get; }

        protected abstract IWindowsServiceDescription GetWindowsService(string serviceName);

        protected abstract ILinuxServiceDescription GetLinuxService(string serviceName);

        /// <summary>
        /// True when the host arguments name no single service, so a command applies to all.
        /// </summary>
        public static bool WillRunForAllServices(string[] args) => !ConsoleUtil.HasAnyArg(args, ServiceDescription.ServiceControlDetailArguments);

        public IWindowsServiceDescription GetWindowsHostService() => GetWindowsService(HostServiceName);

        public IEnumerable<IWindowsServiceDescription> GetMatchingWindowsServices(string[] args)
            => GetMatchingDescriptions(args).Select(d => GetWindowsService(d.Name)).ToList();

        public bool RunForWindowsServices(IEnumerable<IWindowsServiceDescription> services, Func<IWindowsServiceDescription, bool> action, bool reverseOrder = false)
        {
            var ordered = services.OrderBy(s => s.Order).ToList();
            if (reverseOrder)
            {
                ordered.Reverse();
            }
            var succeeded = true;
            foreach (var service in ordered)
            {
                succeeded &= action(service);
            }
            return succeeded;
        }

        public bool RunForMatchingLinuxServices(string[] args, Func<ILinuxServiceDescription, bool> action, bool reverseOrder = false)
        {
            var ordered = GetMatchingDescriptions(args).ToList();
            if (reverseOrder)
            {
                ordered.Reverse();
            }
            var succeeded = true;
            foreach (var description in ordered)
            {
                succeeded &= action(GetLinuxService(description.Name));
            }
            return succeeded;
        }

        private IEnumerable<IServiceDescription> GetMatchingDescriptions(string[] args)
        {
            var all = WillRunForAllServices(args);
            return ServiceDescriptionsByName.Values
                .Where(d => all || ConsoleUtil.HasArg(args, d.ArgumentIdentifier))
                .OrderBy(d => d.Order);
        }

        /// <summary>
        /// The systemd unit that runs <paramref name="executablePath"/> as the service <paramref name="serviceName"/>,
        /// restarting it when it fails.
        /// </summary>
        protected LinuxServiceFile HostServiceFile(string serviceName, string displayName, string executablePath)
        {
            var contents = string.Join("\n",
                "[Unit]",
                $"Description={displayName}",
                "After=network-online.target",
                "Wants=network-online.target",
                "",
                "[Service]",
                "Type=simple",
                $"ExecStart={executablePath}",
                $"WorkingDirectory={Path.GetDirectoryName(executablePath)}",
                "Restart=on-failure",
                "RestartSec=10",
                "KillSignal=SIGINT",
                $"SyslogIdentifier={serviceName}",
                "",
                "[Install]",
                "WantedBy=multi-user.target",
                "");
            return new LinuxServiceFile(Path.Combine(SYSTEMD_UNIT_DIRECTORY, serviceName + ".service"), contents);
        }
    }
}
