/*
 * Deletes an extract refresh task on the current site by its id, sending a site-scoped DELETE
 * through the shared HTTP client and returning a result that has no value.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Extensions;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Rest.Interfaces;
using Seldavex.PowerTools.Server.Rest.Interfaces.Endpoints;

namespace Seldavex.PowerTools.Server.Rest.Endpoints
{
    internal sealed class TasksEndpoint : RestApiSiteEndpoint, ITasksEndpoint
    {
        private const string ENDPOINT = "tasks";

        internal TasksEndpoint(IRestApiConnection serverConnection, IRestApiSiteConnection siteConnection, IRestHttpClient httpClient)
            : base(serverConnection, siteConnection, httpClient)
        {

        }

        /// <summary>
        /// The route is /tasks/extractRefreshes/{id}, so it addresses extract refresh tasks;
        /// ToUrlSegment turns the Guid into the path segment.
        /// </summary>
        public async Task<IResult> DeleteAsync(Guid taskId, CancellationToken cancel)
        {
            var request = new SiteRequestBuilder(CurrentSite, RequestTimeoutCategory.Default)
            {
                Method = HttpMethod.Delete,
                Endpoint = $"/tasks/extractRefreshes/{taskId.ToUrlSegment()}"
            };

            return await HttpClient.ExecuteSiteRequestAsync(request, cancel);
        }
    }
}
