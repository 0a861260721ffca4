using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Seldavex.PowerTools.Server.Throttling
{
    internal class ConcurrencyThrottlingStrategy : IThrottlingStrategy
    {
        private readonly SemaphoreSlim _throttler;

        /// <summary>
        /// maxConcurrentRequest is the number of requests allowed past WaitAsync at once.
        /// </summary>
        public ConcurrencyThrottlingStrategy(int maxConcurrentRequest)
        {
            _throttler = new SemaphoreSlim(maxConcurrentRequest);
        }

        internal ConcurrencyThrottlingStrategy(SemaphoreSlim internalThrottler)
        {
            _throttler = internalThrottler;
        }

        public async Task WaitAsync(HttpRequestMessage request, TimeSpan timeout, CancellationToken cancellationToken)
        {
            // The bool this returns is discarded, so after the timeout the request proceeds
            // without a slot and RequestEnd still releases one.
            await _throttler.WaitAsync(timeout, cancellationToken);
        }

        public void RequestEnd(HttpRequestMessage request)
        {
            _throttler.Release(1);
        }
    }
}
