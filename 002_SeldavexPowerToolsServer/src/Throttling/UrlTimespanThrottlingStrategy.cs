/*
 * Applies per-URL-pattern throttles. Each configuration becomes a throttle built from its pattern
 * and limit. A request waits on every throttle whose pattern matches it, in configuration order,
 * and when the request ends each matching throttle is reset.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Seldavex.PowerTools.Server.Throttling
{
    internal sealed class UrlTimespanThrottlingStrategy : IThrottlingStrategy
    {
        /// <summary>
        /// Fixed at construction and immutable, so WaitAsync and RequestEnd can iterate over it
        /// without locking.
        /// </summary>
        private readonly ImmutableArray<IUrlPatternThrottle> _throttles;

        public UrlTimespanThrottlingStrategy(IEnumerable<UrlPatternThrottlingConfiguration> patternConfigs)
            : this(patternConfigs.Select(c => new UrlPatternThrottle(c.Pattern, c.Limit)))
        {
        }

        /// <summary>
        /// Lets ready-made throttles be passed in directly instead of being built from
        /// configurations.
        /// </summary>
        internal UrlTimespanThrottlingStrategy(IEnumerable<IUrlPatternThrottle> patternConfigs)
        {
            _throttles = patternConfigs.ToImmutableArray();
        }

        public async Task WaitAsync(HttpRequestMessage request, System.TimeSpan timeout, CancellationToken cancel)
        {
            foreach (var throttle in _throttles)
            {
                // A request matching several patterns waits on each of them in turn, while one
                // matching none passes straight through.
                if (throttle.Matches(request))
                {
                    await throttle.WaitAsync(timeout, cancel);
                }
            }

        }

        public void RequestEnd(HttpRequestMessage request)
        {
            foreach (var throttle in _throttles)
            {
                if (throttle.Matches(request))
                {
                    // Reset runs for every throttle the request matches, whether or not that
                    // request actually waited on it.
                    throttle.Reset();
                }
            }
        }
    }
}
