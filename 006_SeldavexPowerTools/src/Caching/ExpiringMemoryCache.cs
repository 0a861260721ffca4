using System;
using System.Collections.Concurrent;

namespace Seldavex.PowerTools.Caching
{
    /// <summary>
    /// <see cref="IExpiringMemoryCache{TKey,TValue}"/> over a concurrent dictionary. Expired entries are
    /// dropped when they are next looked up and whenever a value is set.
    /// </summary>
    public class ExpiringMemoryCache<TKey, TValue> : IExpiringMemoryCache<TKey, TValue>
    {
        private readonly ConcurrentDictionary<TKey, (TValue Value, DateTime ExpiresUtc)> _entries = new();
        private readonly TimeSpan _timeToLive;
        private readonly IClock _clock = Clock.Default;

        public ExpiringMemoryCache(TimeSpan timeToLive)
        {
            Guard.AgainstNumbersLessThanOrEqualToZero(timeToLive, nameof(timeToLive));
            _timeToLive = timeToLive;
        }

        public void Set(TKey key, TValue value)
        {
            var now = _clock.UtcNow;
            foreach (var entry in _entries)
            {
                if (entry.Value.ExpiresUtc <= now)
                {
                    _entries.TryRemove(entry);
                }
            }

            _entries[key] = (value, now + _timeToLive);
        }

        public bool TryGet(TKey key, out TValue value)
        {
            if (_entries.TryGetValue(key, out var entry))
            {
                if (entry.ExpiresUtc > _clock.UtcNow)
                {
                    value = entry.Value;
                    return true;
                }

                _entries.TryRemove(new(key, entry));
            }

            value = default;
            return false;
        }

        public void Remove(TKey key)
        {
            _entries.TryRemove(key, out _);
        }
    }
}
