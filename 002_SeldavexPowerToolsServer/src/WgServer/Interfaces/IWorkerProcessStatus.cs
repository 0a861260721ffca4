namespace Seldavex.PowerTools.Server.WgServer.Interfaces
{
    /// <summary>
    /// The status of one worker process.
    /// </summary>
    public interface IWorkerProcessStatus
    {
        ProcessStatus Status { get; }
    }
}
