using Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Versioning;

namespace Seldavex.PowerTools.Server.Agent.Background.Simulation
{
    /// <summary>
    /// Builds the agent environment of a replay: the agent's own log directory and a server read from a log export folder.
    /// </summary>
    public class TableauAgentSimulationEnvironmentBuilder : ITableauAgentEnvironmentBuilder
    {
        private readonly IRmtApplicationEnvironment _appEnvironment;
        private readonly ITableauConfigReader _configReader;
        private readonly ITableauServerLogEnvironmentFactory _logEnvironmentFactory;
        private readonly TableauProductVersion? _version;
        private readonly string _logArchiveDir;

        public TableauAgentSimulationEnvironmentBuilder(IRmtApplicationEnvironment appEnvironment, ITableauConfigReader configReader,
            ITableauServerLogEnvironmentFactory logEnvironmentFactory, TableauProductVersion? version, string logArchiveDir)
        {
            _appEnvironment = Guard.AgainstNull(appEnvironment, nameof(appEnvironment));
            _configReader = Guard.AgainstNull(configReader, nameof(configReader));
            _logEnvironmentFactory = Guard.AgainstNull(logEnvironmentFactory, nameof(logEnvironmentFactory));
            _version = version;
            _logArchiveDir = Guard.AgainstNull(logArchiveDir, nameof(logArchiveDir));
        }

        public ITableauAgentEnvironment BuildAgentEnvironment()
        {
            return new TableauAgentEnvironment(_appEnvironment.LogDirectory,
                new SimulatedTableauAgentServerInfo(_version, _logArchiveDir, _configReader, _logEnvironmentFactory));
        }
    }
}
