using Seldavex.PowerTools.Server.Common;

namespace Seldavex.PowerTools.Server.Agent
{
    /// <summary>
    /// Application environment extended with the local server install that the agent monitors.
    /// </summary>
    public interface ITableauAgentEnvironment : IRmtApplicationEnvironment
    {
        /// <summary>Information about Tableau's installation and configuration</summary>
        ITableauAgentServerInfo TableauServer { get; }
    }
}
