using System.Collections.Generic;
using System.Linq;

namespace Seldavex.PowerTools.Data
{
    /// <summary>
    /// Orders queries and in-memory collections of <typeparamref name="TEntity"/>.
    /// </summary>
    public interface ISorter<TEntity>
    {
        IOrderedQueryable<TEntity> Sort(IQueryable<TEntity> query);
        IOrderedEnumerable<TEntity> Sort(IEnumerable<TEntity> collection);

        /// <summary>
        /// Flips the direction of every key of the sorter.
        /// </summary>
        void Reverse();
    }
}
