using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Seldavex.PowerTools.Server.Throttling
{
    /// <summary>
    /// Controls the rate which requests are sent to the server. Each request
    /// must be accounted for with either Wait or Release methods.
    /// </summary>
    interface IRequestThrottler
    {
        /// <summary>
        /// Strategies are added to the throttler, and each may delay requests that it covers.
        /// </summary>
        void AddStrategy(IThrottlingStrategy strategy);

        /// <summary>
        /// If the endpoint throttle rules apply, this method records the request to defer
        /// future requests. This should only be called in response to HandlerResult if no
        /// exception was thrown, and the response is success (e.g. no server errors).
        /// </summary>
        void Release(HttpRequestMessage request);

        /// <summary>
        /// Waits until the request may be sent, up to the timeout, or until cancelled.
        /// </summary>
        Task WaitAsync(
            HttpRequestMessage request,
            TimeSpan timeout,
            CancellationToken cancel);
    }
}
