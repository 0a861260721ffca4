namespace Seldavex.PowerTools.Server.Agent.LogTracking
{
    /// <summary>
    /// An operation as written to the tracker's journal, with its id.
    /// </summary>
    public interface ILogFileTrackerJournalEntry
    {
        ulong Id { get; }

        ILogFileTrackerOperation Operation { get; }
    }
}
