namespace Seldavex.PowerTools.Server.WgServer.Interfaces
{
    /// <summary>
    /// The outcome of an extract refresh request.
    /// </summary>
    public interface IRefreshExtractsResponse
    {
        RefreshExtractsResponseType ResponseType { get; }

        IJobStatus JobStatus { get; }
    }
}
