using System;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using Seldavex.PowerTools.Linq;
using Seldavex.PowerTools.Server.Extensions;

#nullable disable
namespace Seldavex.PowerTools.Server
{
    /// <summary>
    /// Collects method, endpoint, query, headers and body, then turns them into an
    /// HttpRequestMessage against a base URI.
    /// </summary>
    internal class RequestBuilder : IRequestBuilder
    {
        public RequestBuilder(RequestTimeoutCategory timeoutCategory = RequestTimeoutCategory.Default)
        {
            TimeoutCategory = timeoutCategory;
        }

        public RequestTimeoutCategory TimeoutCategory { get; }

        public HttpMethod Method { get; set; }

        public string Endpoint { get; set; }

        // Stores content for Xml serialization (or a HttpContent)
        public object Content { get; set; }

        public HttpRequestHeaders Headers { get; set; }

        private QueryStringBuilder _query;
        public QueryStringBuilder Query
        {
            // Created on first read, so Build can always append the query.
            get => _query ?? (_query = new QueryStringBuilder());
            set => _query = value;
        }

        /// <summary>
        /// Used only when Content is serialized here; an HttpContent passed in keeps its own
        /// content type.
        /// </summary>
        public string ContentType { get; set; } = "application/xml";

        public string AcceptContentType { get; set; }

        private string _userAgent = UserAgents.ServerSdk;
        public string UserAgent
        {
            get
            {
                return _userAgent;
            }

            set
            {
                // A blank value throws and leaves the current agent in place.
                if (string.IsNullOrWhiteSpace(value))
                {
                    throw new ArgumentNullOrWhiteSpaceException(nameof(value));
                }

                _userAgent = value;
            }
        }

        /// <summary>
        /// Build overwrites Endpoint with the stripped form. Calling it again with a different base
        /// may strip a different prefix.
        /// </summary>
        public virtual HttpRequestMessage Build(Uri baseUri)
        {
            // Build query string first.
            var uriBuilder = new UriBuilder(baseUri);

            // Strip the base URL and any leading slash from the endpoint.
            Endpoint = Endpoint?.Replace(uriBuilder.ToString(), string.Empty, StringComparison.Ordinal)?.TrimStart('/') ?? string.Empty;

            // Plain concatenation, so the base path needs a trailing slash. For example, "api/"
            // plus "sites" gives "api/sites", while "api" plus "sites" gives "apisites".
            uriBuilder.Path += Endpoint;
            if (this.Query != null)
            {
                var queryString = this.Query.Build();
                // An empty query string leaves any query already in the base URI untouched.
                if (!string.IsNullOrWhiteSpace(queryString))
                    uriBuilder.Query = queryString;
            }

            // Build headers
            var builder = new HttpRequestMessage(Method, uriBuilder.Uri);

            // Include any custom headers
            Headers?.ForAll(header => builder.Headers.TryAddWithoutValidation(header.Key, header.Value));

            // Update User Agent
            builder.Headers.TryAddWithoutValidation("User-Agent", _userAgent);

            if (this.AcceptContentType != null)
            {
                // The optional type is added first, and XML is always appended after it, so both
                // are accepted.
                builder.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(this.AcceptContentType));
            }
            
            // Let the server know what we accept in the response
            builder.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/xml"));            
            
            if (this.Content != null)
            {
                // HttpContent is used as it is; anything else is sent as UTF-8 text with
                // ContentType.
                if (this.Content is HttpContent httpContent)
                {
                    builder.Content = httpContent;
                }
                else
                {
                    var serialized = SerializeContent(this.Content);

                    if (serialized != null)
                        builder.Content = new StringContent(serialized, Encoding.UTF8, this.ContentType);
                }
            }

            return builder;
        }

        /// <summary>
        /// Strings pass through unchanged, so a string body is not wrapped as XML.
        /// </summary>
        private static string SerializeContent(object content)
        {
            if (content == null)
                throw new ArgumentNullException(nameof(content));

            string serialized = null;

            if (content is string s)
                serialized = s;
            else
                serialized = content.ToXml();

            return serialized;
        }
    }
}
