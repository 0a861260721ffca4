namespace Seldavex.PowerTools.Caching
{
    /// <summary>
    /// An in-memory cache whose entries expire a fixed time after they were set.
    /// </summary>
    public interface IExpiringMemoryCache<TKey, TValue>
    {
        /// <summary>Adds or replaces the entry; its lifetime starts now.</summary>
        void Set(TKey key, TValue value);

        /// <summary>Gets the value of an entry that has not expired.</summary>
        bool TryGet(TKey key, out TValue value);

        /// <summary>Removes the entry, if any.</summary>
        void Remove(TKey key);
    }
}
