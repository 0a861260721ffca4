using System;
using System.Collections.Generic;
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
    /// Full view of a local server install: its directories, version, timezone, authentication
    /// mode, processes to monitor, and the log locations for each component.
    /// </summary>
    public interface ITableauAgentServerInfo : ITableauServerFullDirectoryInfo
    {
        /// <summary>Gets Tableau's product version</summary>
        TableauProductVersion Version { get; }

        /// <summary>Gets the timezone setting of the Tableau Server installation.</summary>
        TimeZoneInfo TimeZone { get; }

        /// <summary>Gets the Tableau Server's authentication configuration. Used to determine how users authenticate with this Tableau Server.</summary>
        TableauServerAuthenticationConfiguration Authentication { get; }

        /// <summary>
        /// Gets the process definitions for processes that the agent should monitor
        /// </summary>
        SeldavexProcessDefinitionCollection DefinedProcesses { get; }


        /// <summary>
        /// Gets the native api gateway IDs configured on the agent machine
        /// </summary>
        IReadOnlyList<string> StandaloneGatewayIds { get; }

        /// <summary>Gets the log directory path for the specified log generator</summary>
        string GetLogDirectory(LogGenerator logGenerator);

        IHttpdAgentLogEnvironment HttpdLogs { get; }
        IHyperAgentLogEnvironment HyperLogs { get; }
        ITableauApplicationServerAgentLogEnvironment ApplicationServerLogs { get; }
        IBackgrounderAgentLogEnvironment BackgrounderLogs { get; }
        IBackgrounderVizQLAgentLogEnvironment BackgrounderVizQLLogs { get; }
        IDataServerVizQLAgentLogEnvironment DataServerVizQLLogs { get; }
        IVizQLServerAgentLogEnvironment VizQLServerLogs { get; }
    }
}
