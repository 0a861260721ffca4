/*
 * Produces an agent environment object through a single build method.
 */
namespace Seldavex.PowerTools.Server.Agent
{
    public interface ITableauAgentEnvironmentBuilder
    {
        /// <summary>Creates an agent environment</summary>
        ITableauAgentEnvironment BuildAgentEnvironment();
    }
}
