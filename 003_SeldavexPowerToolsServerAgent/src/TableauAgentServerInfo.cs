using System;
using System.Collections.Generic;
using System.IO;
using Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring;
using Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.ApplicationServer;
using Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.Backgrounder;
using Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.Httpd;
using Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.Hyper;
using Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.VizQL;
using Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.VizQL.Backgrounder;
using Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.VizQL.VizQLServer;
using Seldavex.PowerTools.Server.Agent.Processes;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.LogMonitoring;
using Seldavex.PowerTools.Versioning;

namespace Seldavex.PowerTools.Server.Agent
{
    /// <summary>
    /// The server install on this machine: its directories, and what its configuration says about version, time zone,
    /// authentication, processes and gateways. Each component logs to its own folder under the logs directory.
    /// </summary>
    public class TableauAgentServerInfo : ITableauAgentServerInfo
    {
        public TableauAgentServerInfo(
            TableauProductVersion version,
            ITableauServerFullDirectoryInfo directories,
            ITableauConfigReader configReader,
            ITableauServerLogEnvironmentFactory logEnvironmentFactory)
        {
            Guard.AgainstNull(directories, nameof(directories));
            Guard.AgainstNull(configReader, nameof(configReader));
            Guard.AgainstNull(logEnvironmentFactory, nameof(logEnvironmentFactory));

            Version = version;
            InstallDirectory = directories.InstallDirectory;
            ApplicationDirectory = directories.ApplicationDirectory;
            DataDirectory = directories.DataDirectory;
            SystemConfigDirectory = directories.SystemConfigDirectory;
            LogsDirectory = directories.LogsDirectory;
            ExtractDirectory = directories.ExtractDirectory;
            YamlConfigDirectory = directories.YamlConfigDirectory;

            // The reader and the log environments read the directories and values set above.
            DefinedProcesses = configReader.ReadDefinedProcesses(this);
            TimeZone = configReader.ReadTimeZone(this) ?? TimeZoneInfo.Local;
            Authentication = configReader.ReadAuthenticationConfiguration(this);
            StandaloneGatewayIds = configReader.ReadStandaloneGatewayIds(this);

            HttpdLogs = logEnvironmentFactory.CreateHttpdLogEnvironment(this);
            HyperLogs = logEnvironmentFactory.CreateHyperLogEnvironment(this);
            ApplicationServerLogs = logEnvironmentFactory.CreateApplicationServerLogEnvironment(this);
            BackgrounderLogs = logEnvironmentFactory.CreateBackgrounderLogEnvironment(this);
            VizQLServerLogs = logEnvironmentFactory.CreateVizQLServerLogEnvironment(this);
            BackgrounderVizQLLogs = logEnvironmentFactory.CreateBackgrounderVizQLLogEnvironment(this);
            DataServerVizQLLogs = logEnvironmentFactory.CreateDataServerVizQLLogEnvironment(this);
        }

        public TableauProductVersion Version { get; }
        public TimeZoneInfo TimeZone { get; }
        public TableauServerAuthenticationConfiguration Authentication { get; }
        public SeldavexProcessDefinitionCollection DefinedProcesses { get; }
        public IReadOnlyList<string> StandaloneGatewayIds { get; }
        public string InstallDirectory { get; }
        public string ApplicationDirectory { get; }
        public string DataDirectory { get; }
        public string SystemConfigDirectory { get; }
        public string LogsDirectory { get; }
        public string ExtractDirectory { get; }
        public string YamlConfigDirectory { get; }
        public IHttpdAgentLogEnvironment HttpdLogs { get; }
        public IHyperAgentLogEnvironment HyperLogs { get; }
        public ITableauApplicationServerAgentLogEnvironment ApplicationServerLogs { get; }
        public IBackgrounderAgentLogEnvironment BackgrounderLogs { get; }
        public IBackgrounderVizQLAgentLogEnvironment BackgrounderVizQLLogs { get; }
        public IDataServerVizQLAgentLogEnvironment DataServerVizQLLogs { get; }
        public IVizQLServerAgentLogEnvironment VizQLServerLogs { get; }

        public string GetLogDirectory(LogGenerator logGenerator)
        {
            // Compared one by one rather than in a switch: several generator names are aliases of one value.
            if (logGenerator == LogGenerator.StandaloneGateway) return LogsDirectory;
            if (logGenerator == LogGenerator.Http || logGenerator == LogGenerator.Httpd) return Path.Combine(LogsDirectory, "httpd");
            if (logGenerator == LogGenerator.Vizportal || logGenerator == LogGenerator.VizPortal || logGenerator == LogGenerator.ApplicationServerUserRequest) return Path.Combine(LogsDirectory, "vizportal");
            if (logGenerator == LogGenerator.DataEngine || logGenerator == LogGenerator.Hyper) return Path.Combine(LogsDirectory, "hyper");
            if (logGenerator == LogGenerator.Backgrounder || logGenerator == LogGenerator.BackgrounderTableauServer
                || logGenerator == LogGenerator.VizqlBackgrounder || logGenerator == LogGenerator.BackgrounderVizql) return Path.Combine(LogsDirectory, "backgrounder");
            if (logGenerator == LogGenerator.VizqlDataServer || logGenerator == LogGenerator.DataServer) return Path.Combine(LogsDirectory, "dataserver");
            if (logGenerator == LogGenerator.VizqlServer || logGenerator == LogGenerator.VizQLServer) return Path.Combine(LogsDirectory, "vizqlserver");
            if (logGenerator == LogGenerator.ClusterController) return Path.Combine(LogsDirectory, "clustercontroller");
            throw new ArgumentException($"No log directory for log generator {logGenerator}.", nameof(logGenerator));
        }
    }
}
