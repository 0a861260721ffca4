/*
 * A disposable cache of TData. PopulateCacheAsync fills it and ClearCacheAsync empties it. Queries
 * pass a selector over the cached items and get its output back wrapped in a result.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Seldavex.PowerTools.Server.Interfaces
{
    /// <summary>
    /// Defines public members for IResultCache implementations.
    /// </summary>
    public interface IResultCache<TData> : System.IDisposable
    {
        bool IsCachePopulated { get; }
        Task<IResult> PopulateCacheAsync(CancellationToken cancel);
        Task ClearCacheAsync(CancellationToken cancel);
        Task<IResult<TSearchResult>> SelectFromCacheAsync<TSearchResult>(System.Func<IEnumerable<TData>, TSearchResult> selector, CancellationToken cancel);
    }
}
