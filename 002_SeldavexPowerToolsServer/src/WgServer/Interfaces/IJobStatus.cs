namespace Seldavex.PowerTools.Server.WgServer.Interfaces
{
    /// <summary>
    /// The state of a background job.
    /// </summary>
    public interface IJobStatus
    {
        int Id { get; }

        string Type { get; }

        string Title { get; }

        int PercentComplete { get; }

        bool Success { get; }

        IJobStatusError Error { get; }
    }
}
