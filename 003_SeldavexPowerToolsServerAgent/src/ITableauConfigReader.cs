using System;
using System.Collections.Generic;
using Seldavex.PowerTools.Server.Agent.Processes;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Versioning;

namespace Seldavex.PowerTools.Server.Agent
{
    /// <summary>
    /// Reads facts about the local server install from its configuration files.
    /// </summary>
    public interface ITableauConfigReader
    {
        /// <summary>Reads Tableau's configuration files to get the list of processes known to tableau</summary>
        SeldavexProcessDefinitionCollection ReadDefinedProcesses(ITableauAgentServerInfo serverInfo);

        /// <summary>Reads Tableau's configuration files to get the current product version of the machine.</summary>
        TableauProductVersion ReadVersion(string systemConfigDir);

        /// <summary>Reads Tableau's configuration files to get the current server timezone.</summary>
        TimeZoneInfo ReadTimeZone(ITableauAgentServerInfo serverInfo);

        /// <summary>Reads Tableau's configuration files to determine how users authenticate with this server.</summary>
        TableauServerAuthenticationConfiguration ReadAuthenticationConfiguration(ITableauAgentServerInfo serverInfo);

        /// <summary>Reads native api gateway configuration nodes defined in Tableau's configuration files.</summary>
        IReadOnlyList<string> ReadStandaloneGatewayIds(ITableauAgentServerInfo serverInfo);
    }
}
