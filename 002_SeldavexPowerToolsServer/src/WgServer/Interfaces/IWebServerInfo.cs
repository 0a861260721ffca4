namespace Seldavex.PowerTools.Server.WgServer.Interfaces
{
    /// <summary>
    /// The web API server info: processes and the hosts that run workers.
    /// </summary>
    public interface IWebServerInfo
    {
        IWebServerInfoProcess[] Processes { get; }

        string[] WorkerHosts { get; }
    }
}
