using System;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using Seldavex.PowerTools.Server.Internals;
using Seldavex.PowerTools.Server.WgServer.Interfaces;

namespace Seldavex.PowerTools.Server.WgServer
{
    /// <summary>
    /// A POST of one web API method: the body is <c>{"method": ..., "params": ...}</c> as JSON, and
    /// the session's XSRF cookie is echoed in the <c>X-XSRF-TOKEN</c> header.
    /// </summary>
    internal class WebApiMethodRequestBuilder : RequestBuilder
    {
        internal const string WEB_API_PATH = "/vizportal/api/web/v1/";
        internal const string XSRF_TOKEN_COOKIE_NAME = "XSRF-TOKEN";

        private readonly IWgServerHttpClient _httpClient;

        public WebApiMethodRequestBuilder(IWgServerHttpClient httpClient, string method)
            : this(httpClient, method, new object())
        {
        }

        private WebApiMethodRequestBuilder(IWgServerHttpClient httpClient, string method, object parameters)
        {
            _httpClient = httpClient ?? throw new ArgumentNullException(nameof(httpClient));
            if (string.IsNullOrWhiteSpace(method))
            {
                throw new ArgumentNullOrWhiteSpaceException(nameof(method));
            }

            Method = HttpMethod.Post;
            Endpoint = WEB_API_PATH + method;
            ContentType = "application/json";
            AcceptContentType = "application/json";
            Content = JsonSerializer.Serialize(new WebApiMethodRequest<object>(method, parameters), JsonOptions.Default);
        }

        public static WebApiMethodRequestBuilder FromParams<TParams>(IWgServerHttpClient httpClient, string method, TParams parameters)
        {
            return new WebApiMethodRequestBuilder(httpClient, method, parameters);
        }

        public override HttpRequestMessage Build(Uri baseUri)
        {
            var request = base.Build(baseUri);
            var xsrfToken = _httpClient.HttpClientCookieContainer?.GetCookies(baseUri)
                .FirstOrDefault(x => x.Name == XSRF_TOKEN_COOKIE_NAME)?.Value;
            if (xsrfToken != null)
            {
                request.Headers.TryAddWithoutValidation("X-XSRF-TOKEN", xsrfToken);
            }

            return request;
        }
    }
}
