using System;

namespace Seldavex.PowerTools.Server.Agent.LogTracking
{
	/// <summary>
	/// Hands out increasing journal ids under a lock; zero is never issued, since a snapshot with
	/// no journal has last id zero.
	/// </summary>
	public class JournalEntryIdGenerator
	{
		private ulong _nextId;
		private readonly object _sync = new();

		/// <summary>
		/// Initializes a new instance of the <see cref="JournalEntryIdGenerator"/> class.
		/// </summary>
		/// <param name="startingId">An initial value for the <see cref="JournalEntryIdGenerator"/>.</param>
		public JournalEntryIdGenerator(ulong startingId = 1)
		{
			SetStartingId(startingId);
		}

		public void SetStartingId(ulong startingId)
		{
			if (startingId < 1)
			{
				throw new ArgumentOutOfRangeException(nameof(startingId), startingId, "Can't start lower than one.");
			}

			lock (_sync)
			{
				_nextId = startingId;
			}
		}

		public ulong NextId()
		{
			lock (_sync)
			{
				return _nextId++;
			}
		}
	}
}
