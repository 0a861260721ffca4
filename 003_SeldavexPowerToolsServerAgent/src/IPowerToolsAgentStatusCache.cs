using Seldavex.PowerTools.Server.Common.Processing.StatusChanges;

namespace Seldavex.PowerTools.Server.Agent
{
    /// <summary>
    /// Adds this agent's own status and compatibility result to the shared server status cache.
    /// </summary>
    public interface IPowerToolsAgentStatusCache : IPowerToolsServerStatusCache
    {
        /// <summary>
        /// Returns the last known status of this agent
        /// </summary>
        Seldavex.PowerTools.Server.Common.Messaging.Director.PowerToolsServerEnvironmentStatus GetAgentStatus();

        /// <summary>
        /// Returns the result of the last compatibility check
        /// </summary>
        bool IsAgentCompatible();
    }

}
