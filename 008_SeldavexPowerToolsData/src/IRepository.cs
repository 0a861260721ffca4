using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Seldavex.PowerTools.Data
{
    /// <summary>
    /// Access to the stored objects of one type within a session.
    /// </summary>
    public interface IRepository<T> where T : class
    {
        ISession Session { get; }

        /// <summary>
        /// Makes a new object that is saved with the session's next save.
        /// </summary>
        T Create();

        Task<IList<T>> GetAllAsync(CancellationToken cancel, ISorter<T>? orderBy = null, params Func<IQueryable<T>, IQueryable<T>>[] eagerLoading);
    }

    /// <summary>
    /// A repository of objects that have an identity.
    /// </summary>
    public interface IIdentifiableRepository<T> : IRepository<T> where T : class
    {
    }

    /// <summary>
    /// A repository of objects identified by a key of type <typeparamref name="TKey"/>.
    /// </summary>
    public interface IIdentifiableRepository<T, TKey> : IIdentifiableRepository<T> where T : class
    {
        Task<T?> GetByIdAsync(TKey id, CancellationToken cancel, params Func<IQueryable<T>, IQueryable<T>>[] eagerLoading);

        /// <summary>
        /// Marks the object with the key for deletion; it is removed with the session's next save.
        /// </summary>
        Task DeleteAsync(TKey id, CancellationToken cancel);
    }
}
