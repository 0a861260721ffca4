using Seldavex.PowerTools.Server.Agent.Configuration;
using Seldavex.PowerTools.Server.Common.Messaging.Director;

namespace Seldavex.PowerTools.Server.Agent
{
    /// <summary>
    /// Keeps the last system status the master sent, once per process (every container of the process sees it),
    /// and reads this agent's part of it.
    /// </summary>
    public class StaticPowerToolsAgentStatusCache : IPowerToolsAgentStatusCache
    {
        private static volatile PowerToolsServerStatusInfo _status;

        private readonly IAgentSettings _settings;

        public StaticPowerToolsAgentStatusCache(IAgentSettings settings)
        {
            _settings = Guard.AgainstNull(settings, nameof(settings));
        }

        public void SetStatus(PowerToolsServerStatusInfo status)
        {
            _status = status;
        }

        /// <summary>The status of the environment this agent belongs to; unknown before the master has sent one.</summary>
        public PowerToolsServerEnvironmentStatus GetAgentStatus()
        {
            return _status?.EnvironmentStatusForAgent(_settings.AgentKey).Status ?? PowerToolsServerEnvironmentStatus.Unknown;
        }

        /// <summary>True when the last status came from a running master, which accepts this agent's messages.</summary>
        public bool IsAgentCompatible()
        {
            return _status?.Status == PowerToolsServerStatus.Running;
        }
    }
}
