using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Rest.Interfaces;

namespace Seldavex.PowerTools.Server
{
    /// <summary>
    /// Extension methods for <see cref="IDataSource"/> collections.
    /// </summary>
    public static class RestDataSourceCollectionExtensions
    {
        /// <summary>
        /// Finds a specific data source by content URL.
        /// </summary>
        /// <param name="collection">The collection to search.</param>
        /// <param name="contentUrl">The content URL of the data source to find.</param>
        /// <returns>The data source with the specified name, or <c>null</c> if no matches were found.</returns>
        public static IDataSource FindByContentUrl(this IEnumerable<IDataSource> collection, string contentUrl)
        {
            // Null elements inside the collection are skipped below, but a null collection is a
            // caller error.
            if (collection == null)
                throw new ArgumentNullException(nameof(collection));

            // The first match wins if several items share a content URL; a null contentUrl is
            // passed to the comparer as is.
            return Enumerable.FirstOrDefault(collection, x => x != null && SeldavexConstants.ContentUrlComparer.Equals(contentUrl, x.ContentUrl));
        }

        /// <summary>
        /// Asynchronously finds a specific data source by content URL.
        /// </summary>
        /// <param name="cache">The collection to search.</param>
        /// <param name="contentUrl">The content URL of the data source to find.</param>
        /// <param name="cancel">A <see cref="CancellationToken"/> that will cancel the request.</param>
        /// <returns>The data source with the specified name, or <c>null</c> if no matches were found.</returns>
        public static async Task<IResult<IDataSource>> FindByContentUrlAsync(this IResultCache<IDataSource> cache, string contentUrl, CancellationToken cancel)
        {
            // Checked before the await so the exception surfaces at call time rather than inside
            // the returned task.
            if (cache == null)
                throw new ArgumentNullException(nameof(cache));
            // The lookup runs over whatever the cache currently holds; the result wrapper comes
            // from the cache, not from this method.
            return await cache.SelectFromCacheAsync(data => FindByContentUrl(data, contentUrl), cancel).ConfigureAwait(false);
        }
    }
}
