namespace Seldavex.PowerTools.Server.WgServer.Interfaces
{
    /// <summary>
    /// The server version the auth info reports.
    /// </summary>
    public interface IVersion
    {
        string ExternalVersion { get; }

        string DocumentVersion { get; }
    }
}
