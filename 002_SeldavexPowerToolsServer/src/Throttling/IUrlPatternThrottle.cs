/*
 * Declares a throttle tied to a URL pattern. It can test whether a request matches, be reset, and
 * be waited on with a timeout and cancellation.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Seldavex.PowerTools.Server.Throttling
{
    public interface IUrlPatternThrottle
    {
        bool Matches(HttpRequestMessage request);
        void Reset();
        Task WaitAsync(TimeSpan timeout, CancellationToken cancel);
    }
}
