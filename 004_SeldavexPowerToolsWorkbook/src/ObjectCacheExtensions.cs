using System;
using System.Runtime.Caching;
using System.Xml.Linq;
using global::Xml.Schema.Linq;

namespace Seldavex.PowerTools.Workbook
{
    internal static class ObjectCacheExtensions
    {
        private static readonly object NullCacheValue = new object();

        /// <summary>
        /// Use <see cref="ObjectCache"/> as a kind of storage for 'controlled capacity' factory until https://github.com/dotnet/runtime/issues/36352 implemented
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="cache"></param>
        /// <param name="key"></param>
        /// <param name="handle">XNode or XNode-derived, XElement, etc.</param>
        /// <param name="factory"></param>
        /// <returns></returns>
        public static T GetOrAdd<T>(this ObjectCache cache, string key, XTypedElement handle, Func<T> factory)
        {
            return GetOrAdd(cache, key, handle.Untyped, factory);
        }

        /// <summary>
        /// Use <see cref="ObjectCache"/> as a kind of storage for 'controlled capacity' factory until https://github.com/dotnet/runtime/issues/36352 implemented
        /// </summary>
        public static T GetOrAdd<T>(this ObjectCache cache, string key, XObject handle, Func<T> factory)
        {
            // With no cache the factory runs on every call and nothing is stored.
            if (cache == null)
                return factory();

            // The lock on the cache makes the lookup, the factory call and the add one step, so
            // the factory runs at most once per key while the entry lives. The factory runs under
            // the lock and must not use this cache from another thread.
            lock (cache)
            {
                var existing = cache.GetCacheItem(key);
                if (existing != null)
                {
                    return existing.Value == NullCacheValue ? default(T) : (T)existing.Value;
                }

                var value = factory();

                // MemoryCache doesn't allow for null values so box null values
                object boxed = value;
                // A value equal to default(T) is stored as the sentinel, so for value types 0 or
                // false is cached too and read back as default.
                if (Equals(boxed, default(T)))
                    boxed = NullCacheValue;

                var cacheItem = new CacheItem(key, boxed);

                // Create a policy that expires when the underlying XObject is changed
                var policy = new CacheItemPolicy();
                // The entry is dropped when the given XML node changes, so the next call runs the
                // factory again.
                policy.ChangeMonitors.Add(new XObjectChangeMonitor(handle));
                cache.Add(cacheItem, policy);
                return value;
            }
        }
    }
}
