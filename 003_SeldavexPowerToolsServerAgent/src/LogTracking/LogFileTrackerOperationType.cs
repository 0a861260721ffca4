namespace Seldavex.PowerTools.Server.Agent.LogTracking
{
    /// <summary>
    /// Kind of change a journal entry records. Written to the journal as a byte, so values must stay stable.
    /// </summary>
    public enum LogFileTrackerOperationType : byte
    {
        AddChunk = 1,
        RenameFile = 2,
        DeleteFile = 3,
    }
}
