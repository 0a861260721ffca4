namespace Seldavex.PowerTools.Server.Agent.Background.Configuration.ServerMonitoring
{
    /// <summary>
    /// Settings of the server monitoring.
    /// </summary>
    public interface IServerMonitorSettings
    {
    }
}
