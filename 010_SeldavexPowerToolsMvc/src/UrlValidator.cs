/*
 * Checks URLs in two ways. TestUrlAsync sends a HEAD request and reports whether it succeeds.
 * Validate normalizes input from a form field, records format errors in model state and returns
 * the string to store back in the field.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.Extensions.Logging;

using Seldavex.PowerTools.Server.Common;

namespace Seldavex.PowerTools.Mvc
{
    public class UrlValidator : IUrlValidator
    {
        public const string InvalidUrlFormatMustBeHttpOrHttpsUrlErrorMessage = "The URL must be a valid, fully qualified http or https URL.";

        public Task<bool> TestUrlAsync(string url, CancellationToken cancel)
        {
            return TestUrlAsync(url, cancel, logger: null);
        }

        /// <summary>
        /// Returns false for anything that is not an absolute URI, for a non-success status, and
        /// for web, HTTP or cancellation failures, which are logged; other exceptions propagate.
        /// Only the headers are awaited, so the body is not read.
        /// </summary>
        public async Task<bool> TestUrlAsync(string url, CancellationToken cancel, LoggerDelegates.Log logger = null, SocketsHttpHandler clientHandler = null)
        {
            if (!Uri.TryCreate(url, UriKind.Absolute, out var parsedUri))
            {
                logger?.Invoke(new EventId(), null, "UrlValidator.TestUrlAsync(): Failed to parse URL: {0}", url);
                return false;
            }

            try
            {
                using (var client = clientHandler == null ? new HttpClient() : new HttpClient(clientHandler))
                {
                    // Thirty seconds caps each attempt on top of the caller's token; a timeout
                    // surfaces as TaskCanceledException and is caught below.
                    client.Timeout = TimeSpan.FromSeconds(30d);
                   
                    using (var req = new HttpRequestMessage(HttpMethod.Head, parsedUri))
                    using (var resp = await client.SendAsync(req, HttpCompletionOption.ResponseHeadersRead, cancel))
                    {
                        if (resp.IsSuccessStatusCode)
                            return true;
                    }
                }
            }
            catch (Exception ex) when (ex is WebException || ex is TaskCanceledException || ex is HttpRequestException)
            {
                logger?.Invoke(new EventId(), ex, "UrlValidator.TestUrlAsync(): HTTP HEAD request failed: {0}", parsedUri);
            }

            return false;
        }

        public string Validate(ModelStateDictionary modelState, string urlString, string propName, bool requiresHTTPs = false)
        {
            // we will take the new value but also remove previous errors
            modelState.Remove(propName);

            Uri uri = null;

            //      allow for leading and trailing whitespace (will be trimmed)
            if (!string.IsNullOrWhiteSpace(urlString))
            {
                string processUrlString = urlString.Trim();

                if (requiresHTTPs)
                {
                    // The URL must contain https:// prefix
                    if (!processUrlString.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                    {
                        modelState.AddModelError(propName, "The specified URL is not a secure(HTTPS), fully qualified URL.");
                        // Returns the original, untrimmed input without any further checks.
                        return urlString;
                    }
                }
                else
                {
                    // The URL may omit any leading protocol;
                    // if so just attach http to the string

                    if (!processUrlString.Contains("://", StringComparison.Ordinal))
                        processUrlString = @"http://" + processUrlString;
                }


                // Use default framework behaviors for URL formatting and parsing
                if (Uri.TryCreate(processUrlString, UriKind.Absolute, out uri))
                    urlString = processUrlString;//"correct" the entry space if any
            }

            // Reached with a null uri for empty or whitespace input and for text that fails to
            // parse; in both cases the value returned is the input as given, or an empty string
            // for null.
            if (null == uri)
            {
                // Any failure to create validly formatted URL for the given input results in an error
                modelState.AddModelError(propName, "URL is not in correct format.");
            }
            else
            {
                // Only a plain http scheme without the HTTPS requirement skips this check; any
                // other scheme must be https.
                if ((!string.Equals(uri.Scheme, "http", StringComparison.OrdinalIgnoreCase)) || requiresHTTPs)
                {
                    if (!string.Equals(uri.Scheme, "https", StringComparison.OrdinalIgnoreCase))
                    {
                        modelState.AddModelError(propName, requiresHTTPs ? "The specified URL is not a secure(HTTPS), fully qualified URL." : "The specified URL is not a fully qualified URL(HTTP or HTTPS).");
                    }
                }
            }


            if (null != uri)
                return uri.ToString();
            else
                return urlString ?? string.Empty;
        }
    }
}
