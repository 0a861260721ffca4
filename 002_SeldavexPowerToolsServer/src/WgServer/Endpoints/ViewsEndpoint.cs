/*
 * Lists the site's views, either one page at a time or all pages gathered by Pager, which calls
 * ListPageAsync repeatedly. Each page is a GET on the views URL asking for XML. The shared client
 * applies the paging options and takes Views out of each ViewsResponse.
 */
using Seldavex.PowerTools.Server.Features;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Rest;
using Seldavex.PowerTools.Server.WgServer.Interfaces;
using Seldavex.PowerTools.Server.WgServer.Serialization;
using static Seldavex.PowerTools.Server.WgServer.Serialization.Views;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Seldavex.PowerTools.Server.WgServer.Endpoints
{
    internal class ViewsEndpoint : WgServerApiSiteEndpoint, IViewsEndpoint
    {
        internal ViewsEndpoint(IWgServerApiSiteConnection connection, IWgServerHttpClient httpClient)
            : base(connection, httpClient)
        {
        }

        public async Task<IResult<IView[]>> ListAllPagesAsync(CancellationToken cancel)
        {
            // Pager drives ListPageAsync page by page without options from the caller.
            return await Pager.GetAllAsync<IView>(ListPageAsync, cancel).ConfigureAwait(false);
        }

        public Task<IPagedResult<IView>> ListPageAsync(CancellationToken cancel, IPagingOptions paging = null)
        {
            var query = new QueryStringBuilder(new { format = "xml" });
            var builder = new SiteRequestBuilder(SiteConnection, RequestTimeoutCategory.Default)
            {
                Method = HttpMethod.Get,
                Endpoint = AuthInfo.Api.ViewsUrl.Url ?? "",
                Query = query,
            };

            // paging may be null here; it is forwarded unchanged to the client.
            return HttpClient.ExecutePagedRequestAsync<ViewsResponse, IView>(builder, paging, x => x.Views, cancel);
        }
    }
}
