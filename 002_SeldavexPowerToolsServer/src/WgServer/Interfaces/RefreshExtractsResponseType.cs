namespace Seldavex.PowerTools.Server.WgServer.Interfaces
{
    /// <summary>
    /// Whether an extract refresh was queued or one was already waiting.
    /// </summary>
    public enum RefreshExtractsResponseType
    {
        JobScheduled,

        DuplicateJobAlreadyQueued
    }
}
