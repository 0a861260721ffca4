/*
 * Wraps project calls against the server's site-scoped API: reading one project by name, listing
 * projects under an optional parent across all pages, and changing a project's owner through a
 * named web API method. The single and paged reads build a SiteRequestBuilder against the projects
 * URL from AuthInfo, with any "%s" placeholder removed. They hand it to the shared HTTP client,
 * which deserializes into serialization types returned through their interfaces. Listing hands
 * ListPageAsync to Pager, which calls it once per page with paging options that carry the parent
 * filter.
 */
using Seldavex.PowerTools.Server.Features;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Rest;
using Seldavex.PowerTools.Server.WgServer.Interfaces;
using Seldavex.PowerTools.Server.WgServer.Serialization;
using static Seldavex.PowerTools.Server.WgServer.Serialization.Projects;
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Seldavex.PowerTools.Server.WgServer.Endpoints
{
    internal class ProjectsEndpoint : WgServerApiSiteEndpoint, IProjectsEndpoint
    {
        internal ProjectsEndpoint(IWgServerApiSiteConnection connection, IWgServerHttpClient httpClient)
            : base(connection, httpClient)
        {
        }

        public async Task<IResult<IProject>> GetAsync(string projectName, CancellationToken cancel)
        {
            var query = new QueryStringBuilder(new { format = "xml" });
            projectName = FormatProjectNameForUrl(projectName);
            // The encoded name is appended as one extra path segment after the placeholder is
            // stripped, giving "<projects url>/<encoded name>".
            var endpoint = AuthInfo.Api.ProjectsUrl.Url.Replace("%s", string.Empty, StringComparison.Ordinal) + @"/" + projectName;
            var builder = new SiteRequestBuilder(SiteConnection, RequestTimeoutCategory.Default)
            {
                Method = HttpMethod.Get,
                Endpoint = endpoint,
                Query = query
            };
            var response = await HttpClient.ExecuteRequestAsync<Project>(builder, cancel).ConfigureAwait(false);
            return response.Transform<IProject>(x => x);
        }

        public async Task<IResult<IProject[]>> GetListAsync(int? parentProjectId, CancellationToken cancel)
        {
            var paging = new OffsetPagingOptions()
            {
                AdditionalQueryParameters = new
                {
                    parentProjectId
                }
            };
            // The options built above carry parentProjectId in AdditionalQueryParameters, and
            // ListPageAsync turns those into the query string of each page request.
            return await Pager.GetAllAsync(paging, ListPageAsync, null, cancel).ConfigureAwait(false);
        }

        public async Task<IResult> SetProjectsOwner(int projectId, int ownerId, CancellationToken cancel)
        {
            // The project id goes in "items" as a single-element string array, and the new owner
            // id goes in "newOwnerId" as a number.
            var builder = WebApiMethodRequestBuilder.FromParams(HttpClient, @"setProjectsOwner", new { items = new[] {projectId.ToString()}, newOwnerId = ownerId });
            return await HttpClient.ExecuteRequestAsync<WebApiResultWrapper<object>>(builder, cancel).ConfigureAwait(false);
        }

        /// <summary>
        /// Relies on paging being supplied, because its AdditionalQueryParameters become the query
        /// string.
        /// </summary>
        private Task<IPagedResult<IProject>> ListPageAsync(CancellationToken cancel, IPagingOptions paging = null)
        {
            var builder = new SiteRequestBuilder(SiteConnection, RequestTimeoutCategory.Default)
            {
                Method = HttpMethod.Get,
                Endpoint = AuthInfo.Api.ProjectsUrl.Url.Replace("%s", string.Empty, StringComparison.Ordinal) ?? "",
                Query = new QueryStringBuilder(paging.AdditionalQueryParameters)
            };

            return HttpClient.ExecutePagedRequestAsync<ProjectsResponse, IProject>(builder, paging, x => x.Projects, cancel);
        }

        private static string FormatProjectNameForUrl(string projectName)
        {
            // Dots are unreserved and pass through EscapeDataString unchanged, so they are
            // replaced by hand. For example, "a.b c" becomes "a%2Eb%20c". The second escaping
            // encodes each "%", giving "a%252Eb%2520c", so the final Replace finds no dots left.
            var firstEncoding = Uri.EscapeDataString(projectName).Replace(".", "%2E", StringComparison.Ordinal);
            var secondEncoding = Uri.EscapeDataString(firstEncoding);
            return secondEncoding.Replace(".", "%2E", StringComparison.Ordinal);
        }
    }
}
