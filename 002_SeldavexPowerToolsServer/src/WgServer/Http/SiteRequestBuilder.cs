using System;
using System.Linq;
using System.Net.Http;
using Seldavex.PowerTools.Server.WgServer.Interfaces;

namespace Seldavex.PowerTools.Server.WgServer
{
    /// <summary>
    /// A request inside the signed-in site: the site prefix goes in front of the endpoint unless the
    /// announced endpoint says it does not take one (as the system info does).
    /// </summary>
    internal class SiteRequestBuilder : RequestBuilder
    {
        private readonly IWgServerApiSiteConnection _siteConnection;
        private bool _isBuilt;

        public SiteRequestBuilder(IWgServerApiSiteConnection siteConnection, RequestTimeoutCategory timeoutCategory = RequestTimeoutCategory.Default)
            : base(timeoutCategory)
        {
            _siteConnection = siteConnection ?? throw new ArgumentNullException(nameof(siteConnection));
        }

        public override HttpRequestMessage Build(Uri baseUri)
        {
            // Build can run again on a retry; the prefix is added once.
            if (!_isBuilt)
            {
                Endpoint = BuildSiteEndpoint(Endpoint);
                _isBuilt = true;
            }

            return base.Build(baseUri);
        }

        private string BuildSiteEndpoint(string endpoint)
        {
            var prefix = _siteConnection.SitePrefix?.Trim('/');
            if (string.IsNullOrEmpty(prefix) || endpoint == null || !IncludesSitePrefix(endpoint))
            {
                return endpoint;
            }

            var path = endpoint.TrimStart('/');
            if (path.StartsWith(prefix + "/", StringComparison.OrdinalIgnoreCase))
            {
                return endpoint;
            }

            return $"/{prefix}/{path}";
        }

        private bool IncludesSitePrefix(string endpoint)
        {
            var api = _siteConnection.AuthInfo?.Api;
            if (api == null)
            {
                return true;
            }

            var announced = typeof(IAPI).GetProperties()
                .Select(x => x.GetValue(api) as IApi)
                .FirstOrDefault(x => x?.Url != null && string.Equals(x.Url, endpoint, StringComparison.Ordinal));
            return announced?.IncludeSitePrefix ?? true;
        }
    }
}
