/*
 * Caps the number of HTTP requests in flight with a semaphore. WaitAsync takes a slot and records
 * the request in a weak table. RequestEnd gives a slot back only when it finds that request
 * recorded, so each acquisition is released at most once.
 */
using System;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace Seldavex.PowerTools.Server.Throttling
{
    internal class ConcurrencyThrottlingStrategy : IThrottlingStrategy
    {
        private readonly SemaphoreSlim _throttler;
        /// <summary>
        /// Weak keys keep the table from holding request messages alive. The stored object is only
        /// a marker.
        /// </summary>
        private readonly ConditionalWeakTable<HttpRequestMessage, object> _acquired = new ConditionalWeakTable<HttpRequestMessage, object>();

        public ConcurrencyThrottlingStrategy(int maxConcurrentRequest)
        {
            _throttler = new SemaphoreSlim(maxConcurrentRequest);
        }

        /// <summary>
        /// Uses the given semaphore as it is, so its current count and any other holders of it
        /// decide the limit.
        /// </summary>
        internal ConcurrencyThrottlingStrategy(SemaphoreSlim internalThrottler)
        {
            _throttler = internalThrottler;
        }

        public async Task WaitAsync(HttpRequestMessage request, TimeSpan timeout, CancellationToken cancellationToken)
        {
            // After the timeout the request proceeds without a slot, and RequestEnd
            // releases one only for requests that acquired it.
            if (await _throttler.WaitAsync(timeout, cancellationToken))
            {
                // Add throws if the same request object is already recorded, so one request cannot
                // be counted twice while it holds a slot.
                _acquired.Add(request, new object());
            }
        }

        public void RequestEnd(HttpRequestMessage request)
        {
            // Remove is false for requests that timed out without a slot or never went through
            // WaitAsync, so nothing is released for them.
            if (_acquired.Remove(request))
            {
                _throttler.Release(1);
            }
        }
    }
}
