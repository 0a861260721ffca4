/*
 * Hands out transactions over tracked log-file history and compacts the persisted history from
 * time to time. BeginTransactionAsync takes the serializer's lock and gets its data, then builds a
 * transaction whose completion callback saves the updated history and operations and releases that
 * lock. Each transaction must therefore complete before another can begin. CleanupAsync rebases
 * only when the serializer supports it and enough time has passed.
 */
using Microsoft.Extensions.Logging;
using NewRelic.Api.Agent;
using System;
using System.Collections.Immutable;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Agent.LogMonitoring;

namespace Seldavex.PowerTools.Server.Agent.LogTracking
{
	public class LogFileTracker : ILogFileTracker
	{
		private readonly IFileHistorySerializer _serializer;
		private readonly ILogReader _logReader;
		private readonly TimeSpan _cleanupWaitTime;
		private readonly ILogger<LogFileTrackerTransaction> _transactionLogger;

		public LogFileTracker(ILogReader logReader, IFileHistorySerializer historySerializer, TimeSpan cleanupWaitTime, ILoggerFactory loggerFactory)
		{
			if (logReader is null)
			{
				throw new ArgumentNullException(nameof(logReader));
			}

			if (historySerializer is null)
			{
				throw new ArgumentNullException(nameof(historySerializer));
			}

			_logReader = logReader;
			_serializer = historySerializer;
			_cleanupWaitTime = cleanupWaitTime;
			_transactionLogger = loggerFactory.CreateLogger<LogFileTrackerTransaction>();
		}

		[Trace]
		public async Task<ILogFileTrackerTransaction> BeginTransactionAsync(CancellationToken cancellationToken)
		{
			var data = await _serializer.GetAndLockAsync(cancellationToken);

			// Uses the token given to BeginTransactionAsync, so cancelling it can also cancel the
			// final save.
			async Task TransactionCompleted(IImmutableList<IFileHistory> updatedHistory, IImmutableList<ILogFileTrackerOperation> operationsPerformed)
			{
				await _serializer.SaveAndReleaseAsync(updatedHistory, operationsPerformed, cancellationToken);
			}

			return new LogFileTrackerTransaction(
				_logReader,
				data.History,
				TransactionCompleted,
				_transactionLogger);
		}

		[Trace]
		public async Task CleanupAsync(CancellationToken cancellationToken)
		{
			// For example, with a 10-minute wait and a last rebase 4 minutes ago, nothing happens;
			// once 10 minutes or more have passed, it rebases.
			if (_serializer.CanRebase
				&& Clock.Default.UtcNow.Subtract(_serializer.LastRebaseTimestampUtc) >= _cleanupWaitTime)
			{
				await _serializer.RebaseAsync(cancellationToken);
			}
		}
	}
}
