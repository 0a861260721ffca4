/*
 * Runs each request through an ordered list of strategies. WaitAsync awaits every strategy in the
 * order they were added, and Release tells every strategy that the request finished. Each
 * WaitAsync should be paired with a Release for the same request object, because the concurrency
 * strategy finds its slot by that object.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Seldavex.PowerTools.Server.Throttling
{
    internal class RequestThrottler : IRequestThrottler
    {
        private readonly List<IThrottlingStrategy> _strategies = new List<IThrottlingStrategy>();

        /// <summary>
        /// Starts with no strategies, so WaitAsync returns at once until AddStrategy is called.
        /// </summary>
        public RequestThrottler()
        {
        }

        public RequestThrottler(TableauServerConnectionOptions options)
        {
            // When both are configured, the concurrency strategy is added first, so a request
            // takes a concurrency slot before it waits on URL throttles.
            if (options.ConcurrentRequestThrottlingEnabled)
                this.WithConcurrencyThrottler(options.MaxConcurrentRequest);

            if (!options.UrlThrottlingPatterns.IsNullOrEmpty())
                this.WithUrlPatternThrottler(options.UrlThrottlingPatterns);
        }

        public void AddStrategy(IThrottlingStrategy strategy)
        {
            _strategies.Add(strategy);
        }

        public async Task WaitAsync(HttpRequestMessage request, System.TimeSpan timeout, CancellationToken cancel)
        {
            foreach (var strategy in _strategies)
            {
                // The timeout applies to each strategy separately, so the total wait can reach the
                // timeout multiplied by the number of strategies.
                await strategy.WaitAsync(request, timeout, cancel).ConfigureAwait(false);
            }
        }

        public void Release(HttpRequestMessage request)
        {
            foreach (var strategy in _strategies)
            {
                // Every strategy is notified, including ones the request did not match or did not
                // acquire. Each one decides whether it has anything to undo.
                strategy.RequestEnd(request);
            }
        }
    }
}
