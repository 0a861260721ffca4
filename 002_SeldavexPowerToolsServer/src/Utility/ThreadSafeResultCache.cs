/*
 * Holds a lazily filled list of items behind one SemaphoreSlim used as an async mutex. Derived
 * classes supply FetchCacheDataAsync; the first SelectFromCacheAsync fills the cache, and later
 * calls run the selector on the stored items. PopulateCacheAsync forces a refetch and
 * ClearCacheAsync empties the list. Every public member takes the lock, and
 * UnsafePopulateCacheAsync assumes its caller already holds it.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using Seldavex.PowerTools.Server.Interfaces;
using RestApi = Seldavex.PowerTools.Server.Rest;
using WgApi = Seldavex.PowerTools.Server.WgServer;

namespace Seldavex.PowerTools.Server.Utility
{
	public abstract class ThreadSafeResultCache<TData>
		: IResultCache<TData>,
		IDisposable
	{
		/// <summary>
		/// Count of one with no reentrancy: a method holding the lock must call the Unsafe helper,
		/// not a public locking member, or it waits on itself.
		/// </summary>
		private readonly SemaphoreSlim _lock = new SemaphoreSlim(1, 1);
		private IList<TData> _cache;
		private bool _isCachePopulated;
		private bool _disposed;

		public bool IsCachePopulated
		{
			get
			{
				// Blocks the calling thread, unlike the other members, which wait asynchronously.
				_lock.Wait();
				try
				{
					return _isCachePopulated;
				}
				finally
				{
					_lock.Release();
				}
			}
		}

		public async Task<IResult<TSearchResult>> SelectFromCacheAsync<TSearchResult>(Func<IEnumerable<TData>, TSearchResult> selector, CancellationToken cancel)
		{
			if (selector == null)
				throw new ArgumentNullException(nameof(selector));

			await _lock.WaitAsync(cancel).ConfigureAwait(false);
			try
			{
				if (!_isCachePopulated)
				{
					var popResult = await UnsafePopulateCacheAsync(cancel).ConfigureAwait(false);
					// A failed fetch leaves the cache unpopulated, so the next select tries again.
					if (!popResult.Success)
						return new Result<TSearchResult>(popResult, default);
				}

				// The selector gets a fresh copy of the list and runs while the lock is held, so a
				// slow selector delays every other caller.
				return Result<TSearchResult>.FromSuccessData(selector(_cache.ToList()));
			}
			finally
			{
				_lock.Release();
			}
		}

		private async Task<IResult> UnsafePopulateCacheAsync(CancellationToken cancel)
		{
			var dataResult = await FetchCacheDataAsync(cancel).ConfigureAwait(false);
			if (dataResult.Success)
			{
				// A successful result with null data is stored as an empty list and still counts
				// as populated.
				_cache = dataResult.Data?.ToList() ?? new List<TData>();
				_isCachePopulated = true;
			}

			return dataResult;
		}

		public async Task<IResult> PopulateCacheAsync(CancellationToken cancel)
		{
			await _lock.WaitAsync(cancel).ConfigureAwait(false);
			try
			{
				// Fetches again even when already populated, replacing the stored list on success.
				return await UnsafePopulateCacheAsync(cancel).ConfigureAwait(false);
			}
			finally
			{
				_lock.Release();
			}
		}

		protected abstract Task<IResult<TData[]>> FetchCacheDataAsync(CancellationToken cancel);

		public async Task ClearCacheAsync(CancellationToken cancel)
		{
			await _lock.WaitAsync(cancel).ConfigureAwait(false);
			try
			{
				// The list is null if the cache was never filled, hence the null check.
				_cache?.Clear();
				_isCachePopulated = false;
			}
			finally
			{
				_lock.Release();
			}
		}

		protected virtual void Dispose(bool disposing)
		{
			if (!_disposed)
			{
				if (disposing)
				{
					_lock.Dispose();
				}

				_disposed = true;
			}
		}

		public void Dispose()
		{
			Dispose(disposing: true);
		}
	}
}
