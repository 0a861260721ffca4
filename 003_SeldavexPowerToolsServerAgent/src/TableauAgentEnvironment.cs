using Seldavex.PowerTools.Server.Common;

namespace Seldavex.PowerTools.Server.Agent
{
    /// <summary>
    /// The agent's log directory and the server install it monitors (null when none was found).
    /// </summary>
    public class TableauAgentEnvironment : ITableauAgentEnvironment
    {
        public TableauAgentEnvironment(string logDirectory, ITableauAgentServerInfo tableauServer)
        {
            LogDirectory = logDirectory;
            TableauServer = tableauServer;
        }

        public string LogDirectory { get; }

        public ITableauAgentServerInfo TableauServer { get; }
    }
}
