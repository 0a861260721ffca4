namespace Seldavex.PowerTools.Server.WgServer.Interfaces
{
    /// <summary>
    /// The overall service status.
    /// </summary>
    public interface IService
    {
        ProcessStatus Status { get; }
    }
}
