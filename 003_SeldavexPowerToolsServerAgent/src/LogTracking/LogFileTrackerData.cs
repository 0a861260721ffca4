/*
 * Immutable snapshot of tracked file histories plus the id of the last journal entry they reflect;
 * the constructor copies history into an immutable list and defaults the id to 0.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;

namespace Seldavex.PowerTools.Server.Agent.LogTracking
{
	public class LogFileTrackerData : ILogFileTrackerData
	{
		public IImmutableList<IFileHistory> History { get; }

		public ulong LastJournalId { get; } 

		public LogFileTrackerData(IEnumerable<IFileHistory> history, ulong lastJournalId = 0)
		{
			if (history is null)
			{
				throw new ArgumentNullException(nameof(history));
			}

			History = history.ToImmutableList();
			LastJournalId = lastJournalId;
		}

		public ILogFileTrackerData WithHistory(IEnumerable<IFileHistory> history)
		{
			if (history is null)
			{
				throw new ArgumentNullException(nameof(history));
			}

			// Keeps LastJournalId, so only the histories change.
			return new LogFileTrackerData(history.ToImmutableList(), LastJournalId);
		}
	}
}
