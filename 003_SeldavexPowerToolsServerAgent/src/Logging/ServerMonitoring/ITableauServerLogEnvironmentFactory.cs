using Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.ApplicationServer;
using Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.Backgrounder;
using Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.Httpd;
using Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.Hyper;
using Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.VizQL;
using Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.VizQL.Backgrounder;
using Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.VizQL.VizQLServer;

namespace Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring
{
    /// <summary>
    /// Creates the log environment of each server process type for one server install.
    /// </summary>
    public interface ITableauServerLogEnvironmentFactory
    {
        ITableauApplicationServerAgentLogEnvironment CreateApplicationServerLogEnvironment(ITableauAgentServerInfo serverInfo);

        IBackgrounderAgentLogEnvironment CreateBackgrounderLogEnvironment(ITableauAgentServerInfo serverInfo);

        IHttpdAgentLogEnvironment CreateHttpdLogEnvironment(ITableauAgentServerInfo serverInfo);

        IHyperAgentLogEnvironment CreateHyperLogEnvironment(ITableauAgentServerInfo serverInfo);

        IVizQLServerAgentLogEnvironment CreateVizQLServerLogEnvironment(ITableauAgentServerInfo serverInfo);

        IBackgrounderVizQLAgentLogEnvironment CreateBackgrounderVizQLLogEnvironment(ITableauAgentServerInfo serverInfo);

        IDataServerVizQLAgentLogEnvironment CreateDataServerVizQLLogEnvironment(ITableauAgentServerInfo serverInfo);
    }
}
