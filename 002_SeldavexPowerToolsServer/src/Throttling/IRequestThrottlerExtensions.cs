/*
 * Fluent helpers that add a throttling strategy and return the same throttler so calls can be
 * chained. RequestThrottler's options constructor uses them.
 */
using System.Collections.Generic;

namespace Seldavex.PowerTools.Server.Throttling
{
    internal static class IRequestThrottlerExtensions
    {
        public static IRequestThrottler WithConcurrencyThrottler(this IRequestThrottler throttler, int? maxConcurrentRequest = null)
        {
            // A null limit falls back to DefaultMaxConcurrentRequest. Each call adds a separate
            // strategy with its own semaphore, so calling twice imposes two independent limits.
            throttler.AddStrategy(new ConcurrencyThrottlingStrategy(maxConcurrentRequest ?? TableauServerConnectionOptions.DefaultMaxConcurrentRequest));
            return throttler;
        }


        public static IRequestThrottler WithUrlPatternThrottler(this IRequestThrottler throttler, IEnumerable<UrlPatternThrottlingConfiguration> patternConfigs)
        {
            throttler.AddStrategy(new UrlTimespanThrottlingStrategy(patternConfigs));
            return throttler;
        }
    }
}
