/*
 * Request builder that prefixes the endpoint with "/sites/{siteId}" the first time Build is
 * called; for example, "/fileUploads" becomes "/sites/{id}/fileUploads", and a null endpoint
 * becomes "/sites/{id}/".
 */
using System;
using Seldavex.PowerTools.Server.Extensions;
using Seldavex.PowerTools.Server.Rest.Interfaces;

namespace Seldavex.PowerTools.Server.Rest
{
    internal class SiteRequestBuilder : RequestBuilder
    {
        private Guid _siteId;
        private bool _isBuilt = false;

        public SiteRequestBuilder(ISite site, RequestTimeoutCategory timeoutCategory = RequestTimeoutCategory.Default) : base(timeoutCategory)
        {
            if (site == null)
            {
                throw new ArgumentNullException(nameof(site));
            }

            _siteId = site.Id;
        }

        public SiteRequestBuilder(Guid siteId, RequestTimeoutCategory timeoutCategory = RequestTimeoutCategory.Default) : base(timeoutCategory)
        {
            _siteId = siteId;
        }

        public override System.Net.Http.HttpRequestMessage Build(Uri baseUri)
        {
            if (!_isBuilt)
            {
                // Build the site endpoint. Only do it once.
                Endpoint = BuildSiteEndpoint(Endpoint);
                // The flag stops a second Build from adding the prefix again, which matters when
                // the same builder is resent, as in Publisher's retries.
                _isBuilt = true;
            }
            return base.Build(baseUri);
        }

        private string BuildSiteEndpoint(string endpoint = null)
        {
            return $"{$"/sites/{_siteId.ToUrlSegment()}"}/{(endpoint?.TrimStart('/') ?? string.Empty)}";
        }
    }
}
