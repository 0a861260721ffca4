/*
 * Declares one throttling strategy. WaitAsync takes a request, a timeout and a cancellation token.
 * RequestEnd takes the same request type with no timeout and returns nothing.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Seldavex.PowerTools.Server.Throttling;

internal interface IThrottlingStrategy
{
    Task WaitAsync(
        HttpRequestMessage request,
        TimeSpan timeout,
        CancellationToken cancel);

   
    void RequestEnd(HttpRequestMessage request);
}
