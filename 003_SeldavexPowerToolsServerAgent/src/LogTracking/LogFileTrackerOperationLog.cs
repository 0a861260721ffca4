/*
 * Collects tracker operations in arrival order behind a lock, so callers on several threads can
 * add operations and take snapshots.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;

namespace Seldavex.PowerTools.Server.Agent.LogTracking
{
	public class LogFileTrackerOperationLog
	{
		private readonly object _sync = new object();
		private readonly List<ILogFileTrackerOperation> _ops = new List<ILogFileTrackerOperation>();

		public int Count => _ops.Count;

		public void Add(ILogFileTrackerOperation op)
		{
			if (op == null) throw new ArgumentNullException(nameof(op));

			lock (_sync)
			{
				_ops.Add(op);
			}
		}

		public IImmutableList<ILogFileTrackerOperation> ToImmutableList()
		{
			lock (_sync)
			{
				// Copies into an ImmutableArray under the lock, so later Add calls do not change a
				// snapshot already handed out.
				return _ops.ToImmutableArray();
			}
		}
	}
}
