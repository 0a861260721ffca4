/*
 * HTTP client for the REST API whose base address is the server URL with "/api/{version}/"
 * appended. It sets the token header on requests through the SetAuthentication event from the
 * value stored by SetToken. The Execute methods hand base responses to RestResult, BinaryResult or
 * PagedResult, and the paged variants first write PageSize and PageNumber into the query.
 * SetRestApiVersion rebuilds the base address from scheme and authority only, so any path in the
 * original base URL is dropped on a version change.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Rest.Extensions;

namespace Seldavex.PowerTools.Server.Rest
{
    internal class RestHttpClient : BaseHttpClient, IRestHttpClient
    {
        private string _token;
        private RestApiVersion _restApiVersion;

        public RestHttpClient(Uri baseUrl, RestApiVersion restApiVersion, TableauServerConnectionOptions options) : base(BuildUrl(baseUrl, restApiVersion), options)
        {
            _restApiVersion = restApiVersion;
            // The Accept header list is cleared, so requests carry no Accept value unless one is
            // added elsewhere.
            HttpClient.DefaultRequestHeaders.Accept.Clear();
            HttpClient.DefaultRequestHeaders.TryAddWithoutValidation("Content-Type", "application/xml");

            // Set the authentication.
            this.SetAuthentication += (_, request) =>
            {
                // Remove the token, in case there is one.
                request.Headers.Remove("X-Seldavex-Auth");
                // Add the token if we have one.
                if (_token != null)
                {
                    // The header is removed first, so it holds a single value even if this handler
                    // runs more than once on the same request; a null token leaves the request
                    // without it.
                    request.Headers.TryAddWithoutValidation("X-Seldavex-Auth", _token);
                }
            };
        }

        public void SetRestApiVersion(RestApiVersion version)
        {
            // The version must be stored before rebasing, because the OnBaseUrlUpdated override
            // reads it to build the new address.
            _restApiVersion = version;
            // Re-base the client.
            OnBaseUrlUpdated(new Uri(BaseUri.GetLeftPart(UriPartial.Authority)));
        }

        public void SetToken(string token)
        {
            _token = token;
        }

        public async Task<IResult> ExecuteRequestAsync(RequestBuilder builder, CancellationToken cancel)
        {
            return new RestResult(response: await base.ExecuteRequestAsync(builder, cancel).ConfigureAwait(false));
        }

        public async Task<IBinaryResult> ExecuteBinaryRequestAsync(RequestBuilder builder, CancellationToken cancel)
        {
            return new BinaryResult(response: await base.ExecuteRequestAsync(builder, cancel));
        }

        public async Task<IResult> ExecuteSiteRequestAsync(SiteRequestBuilder builder, CancellationToken cancel)
        {
            return new RestResult(response: await base.ExecuteRequestAsync(builder, cancel).ConfigureAwait(false));
        }

        public async Task<IResult<TResponse>> ExecuteRequestAsync<TResponse>(RequestBuilder builder, CancellationToken cancel)
        {
            return new RestResult<TResponse>(response: await base.ExecuteRequestAsync(builder, cancel).ConfigureAwait(false));
        }

        public async Task<IResult<TResponse>> ExecuteSiteRequestAsync<TResponse>(SiteRequestBuilder builder, CancellationToken cancel)
        {
            return new RestResult<TResponse>(response: await base.ExecuteRequestAsync(builder, cancel).ConfigureAwait(false));
        }

        public async Task<IBinaryResult> ExecuteSiteBinaryRequestAsync(SiteRequestBuilder builder, CancellationToken cancel)
        {
            return new BinaryResult(response: await base.ExecuteRequestAsync(builder, cancel));
        }

        public async Task<IPagedResult<TData>> ExecuteRequestAsync<TResponse, TData>(
            RequestBuilder builder,
            IPagingOptions paging,
            Func<TResponse, IEnumerable<TData>> getData,
            CancellationToken cancel)
        {
            if (paging != null)
            {
                // Page size and number from the paging options are added to or updated in the
                // builder's query; with null paging the query is left as it is.
                builder.Query.AddOrUpdate(new { paging.PageSize, paging.PageNumber });
            }
            // PagedResult uses getData to pull the item list out of the deserialized TResponse.
            return new PagedResult<TResponse, TData>(
                await base.ExecuteRequestAsync(builder, cancel).ConfigureAwait(false),
                getData);
        }

        public async Task<IPagedResult<TData>> ExecuteSiteRequestAsync<TResponse, TData>(
            SiteRequestBuilder builder,
            IPagingOptions paging,
            Func<TResponse, IEnumerable<TData>> getData,
            CancellationToken cancel)
        {
            if (paging != null)
            {
                builder.Query.AddOrUpdate(new { paging.PageSize, paging.PageNumber });
            }
            return new PagedResult<TResponse, TData>(
                await base.ExecuteRequestAsync(builder, cancel).ConfigureAwait(false),
                getData);
        }

        public Task<IDownloadResponse> DownloadAsync(string filePath, SiteRequestBuilder builder, ProgressDelegate progress, CancellationToken cancel)
        {
            return base.DownloadAsync(filePath, builder, progress, cancel);
        }

        private static Uri BuildUrl(Uri baseUrl, RestApiVersion version)
        {
            return new Uri($"{baseUrl.ToString().TrimEnd('/')}/api/{version}/");
        }

        protected override void OnBaseUrlUpdated(Uri newBaseUrl)
        {
            // The base handler sees the bare authority URL first; BaseUri is then replaced with
            // the versioned address.
            base.OnBaseUrlUpdated(newBaseUrl);

            // Build the request URL by incorporating the API version.
            BaseUri = BuildUrl(newBaseUrl, _restApiVersion);
        }
    }
}
