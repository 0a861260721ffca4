namespace Seldavex.PowerTools.Server.WgServer.Interfaces
{
    /// <summary>
    /// A process the web API server info names.
    /// </summary>
    public interface IWebServerInfoProcess
    {
        string Host { get; }

        int Port { get; }

        bool Preferred { get; }

        string Type { get; }
    }
}
