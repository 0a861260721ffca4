using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;

namespace Seldavex.PowerTools.Data.EntityFramework
{
    public static class IQueryableExtensions
    {
        /// <summary>
        /// Counts all rows, then loads one page sorted by the active field of sortableFields.
        /// Pages are numbered from 1.
        /// </summary>
        public static async Task<ISortablePagedResults<T, TSortableFields>> ToPagedResultsAsync<T, TSortableFields>(
            this IQueryable<T> query,
            int pageNumber,
            int pageSize,
            TSortableFields sortableFields,
            CancellationToken cancel)
            where TSortableFields : ISortableFieldCollection
        {
            if (query == null) throw new ArgumentNullException(nameof(query));
            if (sortableFields == null) throw new ArgumentNullException(nameof(sortableFields));

            var totalResults = await query.LongCountAsync(cancel);

            var results = await sortableFields.Sort(query)
                .Skip((pageNumber - 1) * pageSize)
                .Take(pageSize)
                .ToListAsync(cancel);

            return new SortablePagedResults<T, TSortableFields>(results, totalResults, pageNumber, pageSize, sortableFields);
        }
    }
}
