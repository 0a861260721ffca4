using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.ApplicationServer;
using Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.Backgrounder;
using Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.Httpd;
using Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.Hyper;
using Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.VizQL;
using Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.VizQL.Backgrounder;
using Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.VizQL.VizQLServer;
using Seldavex.PowerTools.Server.Agent.LogTracking;
using Seldavex.PowerTools.Server.Agent.Service;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Diagnostics;
using Seldavex.PowerTools.Server.Common.LogMonitoring;
using Seldavex.PowerTools.Versioning;
using Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Agent
{
    /// <summary>
    /// Assembles an implementation of <see cref="ITableauAgentServerInfo" /> based on similuation YAML configuration.
    /// </summary>
    public class SimulatedTableauAgentServerInfo
        : ITableauAgentServerInfo
    {
        /// <summary>
        /// Gets the version of Tableau Server.
        /// </summary>
        public TableauProductVersion Version { get; }

        /// <summary>
        /// Gets the timezone of Tableau Server.
        /// </summary>
        public TimeZoneInfo TimeZone { get; }

        /// <summary>
        /// Gets configured authentication.
        /// </summary>
        public TableauServerAuthenticationConfiguration Authentication { get; }

        /// <summary>
        /// Gets collection of Tableau processes that are defined to be run as part of Tableau Server.
        /// </summary>
        public Processes.SeldavexProcessDefinitionCollection DefinedProcesses { get; }

        /// <summary>
        /// Gets Ids representing Standalone Gateways.
        /// </summary>
        public IReadOnlyList<string> StandaloneGatewayIds { get; }

        /// <summary>
        /// Gets the path to where Tableau Server is installed.
        /// </summary>
        public string InstallDirectory { get; }

        /// <summary>
        /// Gets the path to where the "System" dedicated configuration files are located,
        /// including the tabadmin.zip individual (.extracted) directory.
        /// </summary>
        public string SystemConfigDirectory { get; }

        /// <summary>
        /// Gets the path to where Tableau Server logs are located.
        /// </summary>
        public string LogsDirectory { get; }

        /// <summary>
        /// Gets the path where Tableau Server logs are temporarily extracted during cleanup.
        /// </summary>
        public string ExtractDirectory { get; }

        /// <summary>
        /// Gets the path where the workgroup.yml is located.
        /// </summary>
        public string YamlConfigDirectory { get; }

        /// <summary>
        /// Gets the path where applications such as Tabadmin, Tabcmd run from.
        /// </summary>
        public string ApplicationDirectory { get; }

        /// <summary>
        /// Gets the path where Tableau Server data is located.
        /// </summary>
        public string DataDirectory { get; }

        /// <summary>
        /// Gets the log environment for Apache HTTPD.
        /// </summary>
        public IHttpdAgentLogEnvironment HttpdLogs { get; }

        /// <summary>
        /// Gets the log environment for Hyper.
        /// </summary>
        public IHyperAgentLogEnvironment HyperLogs { get; }

        /// <summary>
        /// Gets the log environment for Application Servers.
        /// </summary>
        public ITableauApplicationServerAgentLogEnvironment ApplicationServerLogs { get; }

        /// <summary>
        /// Gets the log environment for Backgrounders.
        /// </summary>
        public IBackgrounderAgentLogEnvironment BackgrounderLogs { get; }

        /// <summary>
        /// Gets the log environment for Backgrounder VizQL Nodes.
        /// </summary>
        public IBackgrounderVizQLAgentLogEnvironment BackgrounderVizQLLogs { get; }

        /// <summary>
        /// Gets the log environment for Data Server VizQL Nodes.
        /// </summary>
        public IDataServerVizQLAgentLogEnvironment DataServerVizQLLogs { get; }

        /// <summary>
        /// Gets the log environment for VizQL Server Nodes.
        /// </summary>
        public IVizQLServerAgentLogEnvironment VizQLServerLogs { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SimulatedTableauAgentServerInfo" /> class.
        /// </summary>
        public SimulatedTableauAgentServerInfo(
            TableauProductVersion? version,
            string logArchiveDir,
            ITableauConfigReader configReader,
            ITableauServerLogEnvironmentFactory logEnvironmentFactory
        )
        {
            Guard.AgainstNull(configReader, nameof(configReader));

            // With no version given, the simulation uses the latest known product version.
            this.Version = version ?? SeldavexProductVersionHelper.Latest;
            // The simulation treats the log archive as both data and logs directory, so every path
            // below is derived from the archive.
            this.DataDirectory = this.LogsDirectory = logArchiveDir;
            // The YAML config location is looked up from the archive, and the system config lives
            // in its "config" subfolder.
            var configDirectory = WorkgroupYamlConfigReader.FindYamlConfigDir(this.DataDirectory);
            this.SystemConfigDirectory = Path.Combine(configDirectory, "config");
            this.YamlConfigDirectory = WorkgroupYamlConfigReader.FindYamlConfigDir(this.SystemConfigDirectory);

            // The config reader receives this partly built object. Directory and version fields
            // are set first so it can read them.
            this.DefinedProcesses = configReader.ReadDefinedProcesses(this);
            // Falls back to the local machine's time zone when the configuration gives none.
            this.TimeZone = configReader.ReadTimeZone(this) ?? TimeZoneInfo.Local;
            this.Authentication = configReader.ReadAuthenticationConfiguration(this);
            this.StandaloneGatewayIds = configReader.ReadStandaloneGatewayIds(this);

            // Log environments are created last, after processes, time zone and gateways are set,
            // because the factory also receives this object.
            Guard.AgainstNull(logEnvironmentFactory, nameof(logEnvironmentFactory));

            this.HttpdLogs = logEnvironmentFactory.CreateHttpdLogEnvironment(this);
            this.HyperLogs = logEnvironmentFactory.CreateHyperLogEnvironment(this);
            this.ApplicationServerLogs = logEnvironmentFactory.CreateApplicationServerLogEnvironment(this);
            this.BackgrounderLogs = logEnvironmentFactory.CreateBackgrounderLogEnvironment(this);
            this.VizQLServerLogs = logEnvironmentFactory.CreateVizQLServerLogEnvironment(this);
            this.BackgrounderVizQLLogs = logEnvironmentFactory.CreateBackgrounderVizQLLogEnvironment(this);
            this.DataServerVizQLLogs = logEnvironmentFactory.CreateDataServerVizQLLogEnvironment(this);
        }

        // Returns:
        // - Log directory containing logs for a package that may vary in name
        private string GetPackageLogDirectory(string packageName)
        {
            // Package folders are matched by name prefix plus "_0". When several match, the one
            // that sorts first is used, with comparison under the current culture.
            var packageDir = System.IO
                                   .Directory
                                   .GetDirectories(this.LogsDirectory, $"{packageName}_0*")
                                   .OrderBy(pd => pd)
                                   .FirstOrDefault();

            // An empty string, not null, means no matching package folder. Callers have to test
            // for empty.
            if (packageDir == null) return String.Empty;
            // Logs sit in the "logs" subfolder of the chosen package folder.
            return Path.Combine(packageDir, "logs");
        }

        public string GetLogDirectory(LogGenerator logGenerator)
        {
            switch (logGenerator)
            {
                // Each supported generator maps to one package-folder prefix in the archive.
                case LogGenerator.VizPortal: return GetPackageLogDirectory("vizportal");
                case LogGenerator.Httpd: return GetPackageLogDirectory("gateway");
                case LogGenerator.Hyper: return GetPackageLogDirectory("hyper");
                // Both backgrounder generators read the same backgrounder package folder.
                case LogGenerator.Backgrounder:
                case LogGenerator.BackgrounderTableauServer:
                case LogGenerator.BackgrounderVizql: return GetPackageLogDirectory("backgrounder");
                case LogGenerator.DataServer: return GetPackageLogDirectory("dataserver");
                case LogGenerator.VizQLServer: return GetPackageLogDirectory("vizqlserver");
                case LogGenerator.ClusterController: return GetPackageLogDirectory("clustercontroller");
                // Standalone gateway folders (gateway_<id>) sit in the export folder itself, as on a server.
                case LogGenerator.StandaloneGateway: return this.LogsDirectory;
                default:
                    // Any other generator has no simulated folder and raises an ArgumentException.
                    throw new ArgumentException($"Simulation log directory generation for log generator {logGenerator} not supported.");
            }
        }
    }
}
