using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Features;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Rest.Interfaces;
using Seldavex.PowerTools.Server.Rest.Interfaces.Endpoints;
using static Seldavex.PowerTools.Server.Rest.Serialization.Groups;
using Seldavex.PowerTools.Server.Rest.SortingFiltering;

namespace Seldavex.PowerTools.Server.Rest.Endpoints
{
    /// <summary>
    /// Represents the '/groups' endpoint of the Server REST API
    /// </summary>
    internal class GroupsEndpoint : RestApiSiteEndpoint, IGroupsEndpoint
    {
        private const string ENDPOINT = "groups";

        /// <summary>
        /// Instantiates a <see cref="GroupsEndpoint"/> instance that can be used to execute requests of the '/groups' endpoint.
        /// </summary>
        /// <param name="serverConnection">Connection information about the REST Server API.</param>
        /// <param name="siteConnection">Site on the server that will be attached to this endpoint.</param>
        /// <param name="httpClient">Handles making Http calls and sequencing the appropriate deserializations.</param>
        internal GroupsEndpoint(IRestApiConnection serverConnection, IRestApiSiteConnection siteConnection, IRestHttpClient httpClient)
            : base(serverConnection, siteConnection, httpClient) { }

        /// <summary>
        /// Queries a page of Groups.
        /// </summary>
        /// <param name="cancel">Token to cancel the request.</param>
        /// <param name="sortBy">Visitor pattern extension type for sorting the result.</param>
        /// <param name="paging">Visitor pattern extension type for paging the result.</param>        
        public Task<IPagedResult<IGroupListItem>> ListPageAsync(CancellationToken cancel, GroupsSorter? sortBy = null, IPagingOptions? paging = null)
        {
            // The feature check runs before any request is built. On servers without group
            // querying, the failure comes back as a completed result instead of an exception, and
            // no HTTP call is made.
            if (!VerifyFeature<UserAndGroupFeatures>(
                features: x => x.UsersAndGroups,
                feature: UserAndGroupFeatures.QueryGroups,
                exception: out var pagingCheckFailed))
            {
                // The method is not async, so the failure is wrapped in an already-completed task.
                return Task.FromResult(PagedResult<IGroupListItem>.FromException(pagingCheckFailed));
            }

            var requestBuilder = new SiteRequestBuilder(CurrentSite, RequestTimeoutCategory.Default)
            {
                Method = HttpMethod.Get, 
                Endpoint = $"/{ENDPOINT}/"
            };

            // Sort
            sortBy = sortBy ?? GroupsSorter.Default();
            // When no sorter is given, the default sorter is used, so every request carries a sort
            // expression. The expression depends on the server connection, and AddOrUpdate
            // replaces any sort key already in the query.
            requestBuilder.Query.AddOrUpdate(sortBy.BuildSortExpression(ServerConnection));

            // Paging options go to the HTTP client. The selector pulls the group list out of the
            // nested response wrapper.
            return HttpClient.ExecuteSiteRequestAsync<GroupsResponse, IGroupListItem>(requestBuilder, paging, response => response.Groups.Group, cancel);
        }

        /// <summary>
        /// Queries all pages of Groups from the server
        /// </summary>
        /// <param name="cancel">Token to cancel the request.</param>
        /// <param name="sortBy">Visitor pattern extension type for sorting the result.</param>
        /// <param name="pageSize">Maximum number of results to return per page.</param>
        public Task<IResult<IGroupListItem[]>> ListAllPagesAsync(CancellationToken cancel, GroupsSorter? sortBy = null, int pageSize = TableauServerConnectionOptions.DefaultPageSize)
        {
            // This check runs once before paging starts. If the feature is missing, the caller
            // gets a single failure rather than one failure per page.
            if (!VerifyFeature<UserAndGroupFeatures, IGroupListItem[]>(
                features: x => x.UsersAndGroups,
                feature: UserAndGroupFeatures.QueryGroups,
                result: out var pagingCheckFailed))
            {
                return Task.FromResult(pagingCheckFailed);
            }

            // Each page goes back through ListPageAsync with the same sorter, so every page uses
            // the same sort and repeats the feature check.
            return Pager.GetAllAsync(pageSize, (pageCancel, paging) => ListPageAsync(pageCancel, sortBy, paging), cancel);
        }
    }
}
