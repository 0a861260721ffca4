using System;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Seldavex.PowerTools.Server
{
    /// <summary>
    /// Runs every request through one optional authentication step and, on a 401, at most one retry
    /// after the Reauthenticate callback reports success.
    /// </summary>
    internal class TokenHandler : DelegatingHandler
    {
        public TokenHandler(HttpMessageHandler innerHandler)
            : base(innerHandler) { }

        public Action<HttpRequestMessage> SetAuthentication { get; set; }
        public Func<HttpResponseMessage, bool> Reauthenticate { get; set; }

        protected override async Task<HttpResponseMessage> SendAsync(
            HttpRequestMessage request,
            CancellationToken cancellationToken
        )
        {
            // Checked before any header is set, so a cancelled call never reaches the inner
            // handler.
            cancellationToken.ThrowIfCancellationRequested();

            // Try to authenticate.
            SetAuthentication?.Invoke(request);

            // Make the request.
            var firstResponse = await base.SendAsync(request, cancellationToken).ConfigureAwait(false);
            cancellationToken.ThrowIfCancellationRequested();

            // Reauthenticate decides whether the retry happens; when it returns false, or is not
            // set, the 401 response goes back to the caller unchanged.
            if (firstResponse.StatusCode == HttpStatusCode.Unauthorized
                && Reauthenticate != null
                && Reauthenticate(firstResponse))
            {
                // Try the request once more. It's possible he token just expired, since we don't track the expiration Time.
                return await base.SendAsync(request, cancellationToken).ConfigureAwait(false);
            }

            // Return the original response.
            return firstResponse;
        }
    }
}
