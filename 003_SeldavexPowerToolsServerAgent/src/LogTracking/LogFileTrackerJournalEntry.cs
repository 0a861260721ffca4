/*
 * Pairs a journal sequence number with the tracker operation it records; the operation is
 * required, while the id is taken as given.
 */
using System;

namespace Seldavex.PowerTools.Server.Agent.LogTracking
{
	public class LogFileTrackerJournalEntry : ILogFileTrackerJournalEntry
	{
		public LogFileTrackerJournalEntry(ulong id, ILogFileTrackerOperation operation)
		{
			if (operation == null) throw new ArgumentNullException(nameof(operation));

			Id = id;
			Operation = operation;
		}

		public ulong Id { get; }

		public ILogFileTrackerOperation Operation { get; }
	}
}
