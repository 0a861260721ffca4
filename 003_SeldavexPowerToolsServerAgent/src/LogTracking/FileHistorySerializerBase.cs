using NewRelic.Api.Agent;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools;

namespace Seldavex.PowerTools.Server.Agent.LogTracking
{
	/// <summary>
	/// Holds one cached copy of the tracker data behind a single-slot lock, so only one transaction
	/// can hold the data between GetAndLockAsync and SaveAndReleaseAsync.
	/// </summary>
	public abstract class FileHistorySerializerBase : IFileHistorySerializer
	{
		[Trace]
		protected abstract Task<ILogFileTrackerData?> LoadFromDiskAsync(CancellationToken cancellationToken);

		[Trace]
		protected abstract Task<ILogFileTrackerData?> SaveToDiskAsync(IEnumerable<IFileHistory> history, IEnumerable<ILogFileTrackerOperation> operations, CancellationToken cancellationToken);

		private ILogFileTrackerData? Data { get; set; }

		/// <summary>
		/// Gets a flag indicating whether this instance supports <see cref="RebaseAsync(CancellationToken)"/>. The default is <see langword="false"/>.
		/// </summary>
		public virtual bool CanRebase => false;

		/// <summary>
		/// Gets the UTC timestamp of the last rebase operation.
		/// </summary>
		public DateTime LastRebaseTimestampUtc { get; private set; }

		/// <inheritdoc />
		public virtual void Dispose()
		{
			DataLock.Dispose();
		}

		/// <inheritdoc />
		[Trace]
		public async Task<ILogFileTrackerData> GetAndLockAsync(CancellationToken cancellationToken)
		{
			cancellationToken.ThrowIfCancellationRequested();

			// The lock is held on return and must be released by SaveAndReleaseAsync; if loading
			// throws, the lock is released before the exception propagates.
			await DataLock.WaitAsync(cancellationToken);

			try
			{
				// Disk is read only on the first call; later calls reuse the cached data.
				if (Data is null)
				{
					Data = await LoadFromDiskAsync(cancellationToken);
					if (Data is null)
					{
						throw new InvalidOperationException($"{nameof(LoadFromDiskAsync)} returned null data.");
					}
				}

				return Data;
			}
			catch
			{
				DataLock.Release();
				throw;
			}
		}

		/// <inheritdoc />
		[Trace]
		public async Task SaveAndReleaseAsync(IEnumerable<IFileHistory> history, IEnumerable<ILogFileTrackerOperation> operations, CancellationToken cancellationToken)
		{
			// A free slot means no caller holds the lock, and releasing would push the semaphore
			// past its maximum of one.
			if (DataLock.CurrentCount > 0)
			{
				throw new InvalidOperationException("Cannot release because no lock has been taken.");
			}

			try
			{
				var newData = await SaveToDiskAsync(history, operations, cancellationToken);

				// Cache the latest operations which is a super set of the history since it was originally
				// loaded. This allows us to avoid reloading the full history on each call to backup.
				if (newData is { })
				{
					Data = newData;
				}
			}
			finally
			{
				DataLock.Release();
			}
		}

		/// <inheritdoc />
		[Trace]
		public async Task RebaseAsync(CancellationToken cancellationToken)
		{
			cancellationToken.ThrowIfCancellationRequested();

			await DataLock.WaitAsync(cancellationToken);

			try
			{
				// With nothing loaded yet, no rebase runs and the timestamp is not moved.
				if (Data is { })
				{
					await RebaseAsync(Data, cancellationToken);

					// Set only after a successful rebase, so a failed one is retried on the next
					// cleanup.
					LastRebaseTimestampUtc = Clock.Default.UtcNow;
				}
			}
			finally
			{
				DataLock.Release();
			}
		}

		/// <summary>
		/// Performs a rebase of all previously persisted operations into baseline state data.
		/// </summary>
		/// <param name="data">Previously read tracker data.</param>
		/// <param name="cancellationToken">A cancellation token that can be used to cancel this operation.</param>
		/// <returns>A <see cref="Task"/> that will resolve when persistence has completed successfully.</returns>
		protected virtual Task RebaseAsync(ILogFileTrackerData data, CancellationToken cancellationToken)
			=> throw new NotSupportedException($"{GetType().Name} does not support rebasing.");

		/// <inheritdoc />
		[Trace]
		public async Task<ILogFileTrackerData?> PeekData(CancellationToken cancellationToken)
		{
			cancellationToken.ThrowIfCancellationRequested();

			// Waits on the same lock, so this blocks while a transaction holds the data.
			await DataLock.WaitAsync(cancellationToken);

			try
			{
				return Data;
			}
			finally
			{
				DataLock.Release();
			}
		}

		private SemaphoreSlim DataLock { get; } = new(1, 1);
	}
}
