/*
 * Creates the agent's per-source log environments from dependencies captured once at construction.
 * Each Create method takes the server info and returns a new environment, passing settings, file
 * system, logger and file history serializer factory to all of them. Only the httpd environment
 * also receives the URL parser, and only the three VizQL environments receive the metrics logger.
 * The factory keeps no reference to what it returns, so disposing each environment is up to the
 * caller.
 */
using System.IO.Abstractions;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Server.Agent.Configuration;
using Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.ApplicationServer;
using Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.Backgrounder;
using Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.Httpd;
using Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.Hyper;
using Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.VizQL;
using Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.VizQL.Backgrounder;
using Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.VizQL.VizQLServer;
using Seldavex.PowerTools.Server.Agent.LogTracking;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Diagnostics;

namespace Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring
{
    public class TableauServerLogEnvironmentFactory : ITableauServerLogEnvironmentFactory
    {
        private readonly IAgentSettings _settings;
        private readonly ILogger _logger;
        private readonly IFileHistorySerializerFactory _fileHistorySerializerFactory;
        private readonly ITableauServerUrlParser _urlParser;
        private readonly IFileSystem _fileSystem;
        private readonly IMetricsLogger _metricsLogger;

        /// <summary>
        /// Settings and file system go through Guard, while logger, serializer factory, URL parser
        /// and metrics logger are stored as given; a null among these surfaces only where an
        /// environment checks it, as the data server VizQL environment does for logger and metrics
        /// logger.
        /// </summary>
        public TableauServerLogEnvironmentFactory(IAgentSettings settings,
            ILogger logger,
            IFileHistorySerializerFactory fileHistorySerializerFactory,
            ITableauServerUrlParser urlParser,
            IFileSystem fileSystem,
            IMetricsLogger metricsLogger)
        {
            _settings = Guard.AgainstNull(settings, nameof(settings));
            _logger = logger;
            _fileHistorySerializerFactory = fileHistorySerializerFactory;
            _urlParser = urlParser;
            _metricsLogger = metricsLogger;
            _fileSystem = Guard.AgainstNull(fileSystem, nameof(fileSystem));
        }

        public ITableauApplicationServerAgentLogEnvironment CreateApplicationServerLogEnvironment(ITableauAgentServerInfo serverInfo)
        {
            return new TableauApplicationServerAgentLogEnvironment(serverInfo, _settings, _fileSystem, _logger, _fileHistorySerializerFactory);
        }

        public IBackgrounderAgentLogEnvironment CreateBackgrounderLogEnvironment(ITableauAgentServerInfo serverInfo)
        {
            return new BackgrounderAgentLogEnvironment(serverInfo, _settings, _fileSystem, _logger, _fileHistorySerializerFactory);
        }

        public IHttpdAgentLogEnvironment CreateHttpdLogEnvironment(ITableauAgentServerInfo serverInfo)
        {
            return new HttpdAgentLogEnvironment(serverInfo, _settings, _fileSystem, _logger, _fileHistorySerializerFactory, _urlParser);
        }

        public IHyperAgentLogEnvironment CreateHyperLogEnvironment(ITableauAgentServerInfo serverInfo)
        {
            return new HyperAgentLogEnvironment(serverInfo, _settings, _fileSystem, _logger, _fileHistorySerializerFactory);
        }

        public IVizQLServerAgentLogEnvironment CreateVizQLServerLogEnvironment(ITableauAgentServerInfo serverInfo)
        {
            return new VizQLServerAgentLogEnvironment(serverInfo, _settings, _fileSystem, _logger, _metricsLogger, _fileHistorySerializerFactory);
        }

        public IBackgrounderVizQLAgentLogEnvironment CreateBackgrounderVizQLLogEnvironment(ITableauAgentServerInfo serverInfo)
        {
            return new BackgrounderVizQLAgentLogEnvironment(serverInfo, _settings, _fileSystem, _logger, _metricsLogger, _fileHistorySerializerFactory);
        }

        /// <summary>
        /// Each call builds a fresh environment, and the data server one scans its log directories
        /// in its constructor, so its finders reflect the disk at that moment.
        /// </summary>
        public IDataServerVizQLAgentLogEnvironment CreateDataServerVizQLLogEnvironment(ITableauAgentServerInfo serverInfo)
        {
            return new DataServerVizQLAgentLogEnvironment(serverInfo, _settings, _fileSystem, _logger, _metricsLogger, _fileHistorySerializerFactory);
        }
    }
}
