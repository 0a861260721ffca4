/*
 * Follows HTTP redirects by hand, up to ten per request, by rewriting the same request's URI and
 * resending it through the inner handler. When an absolute redirect points to a different scheme
 * or authority, it reports the new authority through the BaseUrlUpdated callback.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Serialization;
using Seldavex.PowerTools.Server.Extensions;
using Seldavex.PowerTools.Server.Interfaces;
using Microsoft.Extensions.Logging;

namespace Seldavex.PowerTools.Server
{
    internal class RedirectHandler : DelegatingHandler
    {
        /// <summary>
        /// After ten follow-ups the last response is returned as is, even if it is itself a
        /// redirect.
        /// </summary>
        private static readonly int _maxRedirects = 10;

        private ILogger _logger;

        public Action<Uri>? BaseUrlUpdated { get; set; }

        public RedirectHandler(HttpMessageHandler innerHandler, ILogger logger)
            : base(innerHandler)
        {
            _logger = logger;
        }

        protected async override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request,
                                                                     CancellationToken cancellationToken)
        {
            // Throw Cancellation exception here if the cancellation token
            // has been Cancelled to avoid executing a request that we
            // already know will throw.
            cancellationToken.ThrowIfCancellationRequested();

            _logger.LogInformation("RedirectHandler sending initial request to " + request.RequestUri!.AbsoluteUri);
            var response = await base.SendAsync(request, cancellationToken).ConfigureAwait(false);

            // Throw cancellation exception here so that we don't process
            // any more of this response (including any redirects)
            cancellationToken.ThrowIfCancellationRequested();

            // The loop continues while IsRedirect accepts the status and the cap has not been
            // reached.
            for (var numRedirects = 0; response.StatusCode.IsRedirect() && numRedirects < _maxRedirects; ++numRedirects)
            {
                Uri? redirectUrl = response.Headers.Location;
                if (redirectUrl?.IsAbsoluteUri == true)
                {
                    _logger.LogInformation($"Redirecting from {request.RequestUri} to {redirectUrl} with change to URL scheme or authority");
                    string originalAuthority;
                    string redirectAuthority;
                    try
                    {
                        // GetLeftPart keeps only scheme, host and port. It throws for relative
                        // URIs, and that exception is wrapped here with both URLs.
                        originalAuthority = request.RequestUri.GetLeftPart(UriPartial.Authority);
                        redirectAuthority = redirectUrl.GetLeftPart(UriPartial.Authority);
                    }
                    catch (InvalidOperationException ex)
                    {
                        throw new InvalidOperationException($"Unable to process redirect URL. Original URL is {request.RequestUri}. Redirect URL is {redirectUrl}", ex);
                    }

                    // Authorities are compared case-insensitively, so a change in host letter case
                    // alone does not update the base URL.
                    if (!string.Equals(originalAuthority, redirectAuthority, StringComparison.OrdinalIgnoreCase))
                    {
                        OnBaseUrlUpdated(new Uri(redirectAuthority));
                    }
                }
                else
                {
                    _logger.LogInformation($"Redirecting from {request.RequestUri} to {redirectUrl} without change to URL scheme or authority");
                }

                // Relative locations are resolved against the current request URI; absolute ones
                // replace it. The same request object is reused for every hop.
                request.RequestUri = redirectUrl != null && !redirectUrl.IsAbsoluteUri
                                         ? new Uri(request.RequestUri!, redirectUrl)
                                         : redirectUrl;

                _logger.LogInformation($"Sending redirected request to {request.RequestUri}");
                response = await base.SendAsync(request, cancellationToken).ConfigureAwait(false);

                _logger.LogDebug($"RedirectHandler logged response: Status = {response.StatusCode}, Body = {response.Content}");
            }

            return response;
        }

        protected void OnBaseUrlUpdated(Uri newBaseUrl)
        {
            BaseUrlUpdated?.Invoke(newBaseUrl);
        }
    }
}
