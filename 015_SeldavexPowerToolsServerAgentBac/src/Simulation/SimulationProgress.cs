using System;
using Seldavex.PowerTools.Server.Agent.LogMonitoring;
using Seldavex.PowerTools.Server.Common.LogMonitoring;

namespace Seldavex.PowerTools.Server.Agent.Background.Simulation
{
	/// <summary>
	/// Tracks the total log sources that will be polled, and those that have completed.
	/// </summary>
	public class SimulationProgress
	{
		private int _totalSources = 0;
		private int _completedSources = 0;
		private readonly object _sync = new object();

		/// <summary>
		/// Notifies when a log source has been completed.
		/// </summary>
		public event EventHandler<LogSourceCompletedEventArgs> OnLogSourceCompleted;

		/// <summary>
		/// Notifies when a log message has been published.
		/// </summary>
		public event EventHandler<LogMessagePublishedEventArgs> OnLogMessagePublished;

		/// <summary>
		/// The args given with the <see cref="OnLogMessagePublished"/> event.
		/// </summary>
		public class LogMessagePublishedEventArgs : EventArgs
		{
			public ILogSource LogSource { get; }
			public DateTime MessageTimestamp { get; }

			public LogMessagePublishedEventArgs(ILogSource logSource, DateTime messageTimestamp)
			{
				LogSource = logSource;
				MessageTimestamp = messageTimestamp;
			}
		}

		/// <summary>
		/// The args given with the <see cref="OnLogSourceCompleted"/> event.
		/// </summary>
		public class LogSourceCompletedEventArgs : EventArgs
		{
			public int TotalSources { get; }
			public int CompletedSources { get; }
			public ILogSource LogSource { get; }
			public TimeSpan LogSourceElapsed { get; }
			public PollFileResult LogSourcePollResult { get; }

			public LogSourceCompletedEventArgs(int totalSources, int completedSources, ILogSource logSource, 
				TimeSpan logSourceElapsed, PollFileResult logSourcePollResult)
			{
				TotalSources = totalSources;
				CompletedSources = completedSources;
				LogSource = logSource;
				LogSourceElapsed = logSourceElapsed;
				LogSourcePollResult = logSourcePollResult;
			}
		}

		/// <summary>
		/// Increments the total log sources available.
		/// </summary>
		public void IncTotalLogSources()
		{
			// The increment is not atomic on its own, so it takes the same lock as the completion
			// count.
			lock (_sync)
			{
				_totalSources++;
			}
		}

		/// <summary>
		/// Gets the number of total log sources that are available to the simulator.
		/// </summary>
		public int TotalSources()
		{
			lock (_sync)
			{
				// The count can change as soon as the lock is released.
				return _totalSources;
			}
		}

		/// <summary>
		/// Notifies that a single log source has completed.
		/// The <see cref="OnLogSourceCompleted"/> event will fire.
		/// </summary>
		public void NotifyLogSourceCompleted(ILogSource logSource, TimeSpan pollTimerElapsed, PollFileResult pollResult)
		{
			int e;
			int i;

			// Both counts are copied under one lock so the event reports a matching pair, e.g. 3
			// of 5 done, even when other threads are counting at the same time.
			lock (_sync)
			{
				_completedSources++;
				e = _totalSources;
				i = _completedSources;

			}

			// Raised outside the lock so slow handlers don't hold up other threads counting
			// sources. With no subscribers, nothing is raised.
			OnLogSourceCompleted?.Invoke(this, new LogSourceCompletedEventArgs(e, i, logSource, pollTimerElapsed, pollResult));
		}

		/// <summary>
		/// Notifies that a log message has been published.
		/// The <see cref="OnLogMessagePublished"/> event will fire.
		/// </summary>
		public void NotifyLogMessagePublished(ILogSource logSource, DateTime messageTimestamp)
		{
			// Touches no counters, so no lock is taken.
			OnLogMessagePublished?.Invoke(this, new LogMessagePublishedEventArgs(logSource, messageTimestamp));
		}
	}
}
