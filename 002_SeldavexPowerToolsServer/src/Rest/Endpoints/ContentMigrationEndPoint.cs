/*
 * Starts a content migration for the source site given at construction. A server-level check for
 * embedded credential migration runs first; if it fails, its failure result is returned and no
 * request is made. Otherwise the caller's namespaces, destination details, session token and
 * manifest entries are wrapped in a manifest with the source site id. That manifest is posted
 * through the shared HTTP client, whose typed result is returned.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Features;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Rest.Interfaces;
using Seldavex.PowerTools.Server.Rest.Interfaces.Endpoints;
using Seldavex.PowerTools.Server.Rest.Serialization;

namespace Seldavex.PowerTools.Server.Rest.Endpoints
{
    class ContentMigrationEndPoint
        : RestApiSiteEndpoint
        , IContentMigration
    {
        private const string ENDPOINT = "contentmigration";
        /// <summary>
        /// Used both in the request path and as SourceSiteLuid, so the two always name the same
        /// site.
        /// </summary>
        private readonly Guid _siteId;

        internal ContentMigrationEndPoint(IRestApiConnection serverConnection, IRestApiSiteConnection siteConnection, IRestHttpClient httpClient, Guid sourceSiteId)
            : base(serverConnection, siteConnection, httpClient)
        {
            _siteId = sourceSiteId;
        }

        public async Task<IResult<ContentMigrationManifestUploadResponse>> InitiateContentMigrationAsync(
            string sourceSiteUrlNamespace,
            string destinationSiteUrlNamespace,
            string destinationServerUrl,
            string destinationSiteLuid,
            string sessionToken,
            Rest.Serialization.ContentMigration.ContentManifestEntries[] manifestEntries,
            CancellationToken cancel)
        {
            #region Check required feature is supported on the server

            if (!this.VerifyFeature<ServerFeatures, ContentMigrationManifestUploadResponse>(
                x => x.Server,
                ServerFeatures.EmbeddedCredentialMigration,
                out var validationFailureResult))
            {
                return validationFailureResult;
            }

            #endregion

            // SourceSiteLuid is Guid.ToString() output, the lowercase hyphenated form such as
            // 9b1c2d3e-4f50-4a6b-8c7d-1e2f3a4b5c6d; destinationSiteLuid is sent exactly as given.
            var body = new Rest.Serialization.ContentMigration.InitiateContentMigrationRequest()
            {
                Manifest = new Rest.Serialization.ContentMigration.ContentMigrationManifest()
                {
                    SourceSiteUrlNamespace = sourceSiteUrlNamespace,
                    DestinationSiteUrlNamespace = destinationSiteUrlNamespace,
                    DestinationServerUrl = destinationServerUrl,
                    SessionToken = sessionToken,
                    ManifestEntries = manifestEntries,
                    SourceSiteLuid = _siteId.ToString(),
                    DestinationSiteLuid = destinationSiteLuid,
                },
            };

            // For that id the POST goes to
            // /sites/9b1c2d3e-4f50-4a6b-8c7d-1e2f3a4b5c6d/contentmigration/initiatecontentmigration
            // with the default timeout category.
            var request = new RequestBuilder(RequestTimeoutCategory.Default)
            {
                Method = HttpMethod.Post,
                Endpoint = $"/sites/{_siteId}/{ENDPOINT}/initiatecontentmigration",
                Content = body,
            };
            // ConfigureAwait(false) keeps the continuation off the caller's synchronization
            // context.
            return await HttpClient.ExecuteRequestAsync<ContentMigrationManifestUploadResponse>(request, cancel).ConfigureAwait(false);
        }
    }
}
