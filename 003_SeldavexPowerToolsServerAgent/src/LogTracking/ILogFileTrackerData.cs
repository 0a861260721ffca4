using System.Collections.Generic;
using System.Collections.Immutable;

namespace Seldavex.PowerTools.Server.Agent.LogTracking
{
    /// <summary>
    /// The file histories a tracker keeps and the id of the last journal entry applied to them.
    /// </summary>
    public interface ILogFileTrackerData
    {
        IImmutableList<IFileHistory> History { get; }

        ulong LastJournalId { get; }

        /// <summary>Returns a copy holding the given histories.</summary>
        ILogFileTrackerData WithHistory(IEnumerable<IFileHistory> history);
    }
}
