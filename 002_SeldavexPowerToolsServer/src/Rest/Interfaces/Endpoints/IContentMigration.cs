/*
 * Starts a content migration from a source site to a destination site. The destination is given by
 * namespace, server URL and site id, and the call returns the manifest upload response.
 */
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Interfaces;
using static Seldavex.PowerTools.Server.Rest.Serialization.ContentMigration;

namespace Seldavex.PowerTools.Server.Rest.Interfaces.Endpoints
{
    public interface IContentMigration
    {
        Task<IResult<ContentMigrationManifestUploadResponse>> InitiateContentMigrationAsync(string sourceSiteUrlNamespace, string destinationSiteUrlNamespace,
            string destinationServerUrl, string destinationSiteLuid, string sessionToken, ContentManifestEntries[] ManifestEntries, CancellationToken cancel);
    }
}
