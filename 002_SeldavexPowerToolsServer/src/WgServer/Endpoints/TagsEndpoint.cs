/*
 * Fetches the site's tag names as a flat string array with a single GET on the tags URL, asking
 * for XML.
 */
using Seldavex.PowerTools.Server.Features;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.WgServer.Interfaces;
using static Seldavex.PowerTools.Server.WgServer.Serialization.Tags;
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Seldavex.PowerTools.Server.WgServer.Endpoints
{
    internal class TagsEndpoint : WgServerApiSiteEndpoint, ITagsEndpoint
    {
        internal TagsEndpoint(IWgServerApiSiteConnection connection, IWgServerHttpClient httpClient)
            : base(connection, httpClient)
        {
        }

        public async Task<IResult<string[]>> GetListAsync(CancellationToken cancel)
        {
            var query = new QueryStringBuilder(new { format = "xml" });
            var builder = new SiteRequestBuilder(SiteConnection, RequestTimeoutCategory.Default)
            {
                Method = HttpMethod.Get,
                Endpoint = AuthInfo.Api.TagsUrl.Url,
                Query = query
            };

            var response = await HttpClient.ExecuteRequestAsync<TagsResponse>(builder, cancel).ConfigureAwait(false);
            // A successful response whose Tags is null becomes an empty array, so callers never
            // get a null list from a success.
            return response.Transform(x => x.Tags ?? Array.Empty<string>());
        }
    }
}
