using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Seldavex.PowerTools.Server.Agent.LogTracking
{
    /// <summary>
    /// Loads and saves a tracker's file histories; one caller at a time holds the data between get and save.
    /// </summary>
    public interface IFileHistorySerializer : IDisposable
    {
        /// <summary>True when the data can be rewritten as one file and the journal emptied.</summary>
        bool CanRebase { get; }

        DateTime LastRebaseTimestampUtc { get; }

        /// <summary>Loads the data and holds the lock until <see cref="SaveAndReleaseAsync"/>.</summary>
        Task<ILogFileTrackerData> GetAndLockAsync(CancellationToken cancellationToken);

        /// <summary>Saves the histories and the operations that led to them, then releases the lock.</summary>
        Task SaveAndReleaseAsync(IEnumerable<IFileHistory> history, IEnumerable<ILogFileTrackerOperation> operations, CancellationToken cancellationToken);

        Task RebaseAsync(CancellationToken cancellationToken);
    }
}
