using System;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Server.Agent.Configuration;
using Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring;
using Seldavex.PowerTools.Server.Common;

namespace Seldavex.PowerTools.Server.Agent
{
    /// <summary>
    /// Finds the server install the agent monitors: the one the settings name (<c>agent:tableauServer:*</c>) when
    /// they name one, else the first install the install finder detects. Without either the environment has no server.
    /// </summary>
    public class TableauAgentEnvironmentBuilder : ITableauAgentEnvironmentBuilder
    {
        private readonly IServiceProvider _services;
        private readonly IRmtApplicationEnvironment _appEnvironment;
        private readonly IAgentSettings _settings;
        private readonly ITableauConfigReader _configReader;
        private readonly ITableauServerLogEnvironmentFactory _logEnvironmentFactory;
        private readonly ILogger _logger;

        public TableauAgentEnvironmentBuilder(
            IServiceProvider services,
            IRmtApplicationEnvironment appEnvironment,
            IAgentSettings settings,
            ITableauConfigReader configReader,
            ITableauServerLogEnvironmentFactory logEnvironmentFactory,
            ILogger<TableauAgentEnvironmentBuilder> logger)
        {
            _services = Guard.AgainstNull(services, nameof(services));
            _appEnvironment = Guard.AgainstNull(appEnvironment, nameof(appEnvironment));
            _settings = Guard.AgainstNull(settings, nameof(settings));
            _configReader = Guard.AgainstNull(configReader, nameof(configReader));
            _logEnvironmentFactory = Guard.AgainstNull(logEnvironmentFactory, nameof(logEnvironmentFactory));
            _logger = Guard.AgainstNull(logger, nameof(logger));
        }

        public ITableauAgentEnvironment BuildAgentEnvironment()
        {
            return new TableauAgentEnvironment(_appEnvironment.LogDirectory, BuildServerInfo());
        }

        private ITableauAgentServerInfo BuildServerInfo()
        {
            var configured = _settings.TableauServer;
            if (configured.HasServerInfo)
            {
                _logger.LogInformation("Using the server install configured at \"{dataDirectory}\".", configured.Directories.DataDirectory);
                return new TableauAgentServerInfo(configured.ProductVersion.Value, configured.Directories, _configReader, _logEnvironmentFactory);
            }

            // Install finders exist only on the platforms that have them registered.
            var installFinder = _services.GetService<ITableauServerInstallFinder>();
            var directoryInfoFactory = _services.GetService<ITableauServerDirectoryInfoFactory>();
            var install = installFinder?.FindInstalls().FirstOrDefault();
            if (install == null || directoryInfoFactory == null)
            {
                _logger.LogWarning("No server install found on this machine.");
                return null;
            }

            _logger.LogInformation("Using the server install {install}.", install);
            return new TableauAgentServerInfo(install.Version, directoryInfoFactory.Create(install.ExecutablePath), _configReader, _logEnvironmentFactory);
        }
    }
}
