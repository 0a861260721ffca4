using System;
using Seldavex.PowerTools.Configuration;
using Seldavex.PowerTools.Server.Common;

namespace Seldavex.PowerTools.Server.Agent.Configuration
{
    /// <summary>
    /// Settings shared by every agent. Disposing an instance releases whatever the container holds.
    /// </summary>
    public interface IAgentSettings : ISettingValueContainer, IDisposable
    {
        /// <summary>URL of the master server (e.g. https://hostname:port/).</summary>
        string MasterUrl { get; set; }
 
        /// <summary>The agent's ID</summary>
        Guid AgentKey { get; set; }

        /// <summary>Configuration for this agents Tableau Server configuration</summary>
        TableauServerConfiguration TableauServer { get; }

        /// <summary>configuration for background tasks</summary>
        AgentBackgroundConfiguration Background { get; set; }
    }
}
