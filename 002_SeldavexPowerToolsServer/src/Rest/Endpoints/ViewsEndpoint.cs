/*
 * Lists the views of the current site through the server REST API, either from one sorted request
 * or page by page. ListPageForSiteAsync checks that the server supports QueryViewsForSite, builds
 * a sorted GET on the views path and lets HttpClient apply the paging options and pull out the
 * Views array. ListAllPagesForSiteAsync gives that method to Pager.GetAllAsync with a page size to
 * collect every page. GetViewsForSite sends the same sorted request with no feature check or
 * paging options and returns the views of that single response.
 */
using Seldavex.PowerTools.Server.Features;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Rest.Interfaces;
using Seldavex.PowerTools.Server.Rest.Interfaces.Endpoints;
using static Seldavex.PowerTools.Server.Rest.Serialization.Workbooks;
using Seldavex.PowerTools.Server.Rest.SortingFiltering;

namespace Seldavex.PowerTools.Server.Rest.Endpoints;

/// <summary>
/// Implements endpoint methods for views
/// <see href="https://help.tableau.com/current/api/rest_api/en-us/REST/rest_api_ref_workbooks_and_views.htm#query_view"></see>
/// </summary>
internal class ViewsEndpoint : RestApiSiteEndpoint, IViewsEndpoint
{
    /// <summary>
    /// Relative path placed after the site prefix by SiteRequestBuilder.
    /// </summary>
    private const string ENDPOINT = "views";

    #region CTOR

    public ViewsEndpoint(IRestApiConnection serverConnection, IRestApiSiteConnection siteConnection, IRestHttpClient httpClient)
        : base(serverConnection, siteConnection, httpClient) { }

    #endregion

    #region GetViewsForSite

    public async Task<IResult<IView[]?>> GetViewsForSite(ViewsSorter sortBy, CancellationToken cancel)
    {
        var builder = new SiteRequestBuilder(CurrentSite)
        {
            Method = HttpMethod.Get,
            Endpoint = $"/{ENDPOINT}"
        };

        // build sort first and override whatever was in the options
        sortBy ??= ViewsSorter.Default();
        // AddOrUpdate puts the sort on the query; when no sorter was passed, ViewsSorter.Default()
        // is used.
        builder.Query.AddOrUpdate(sortBy.BuildSortExpression(ServerConnection));

        var result = await HttpClient.ExecuteSiteRequestAsync<ViewsResponse>(builder, cancel)
                        .ConfigureAwait(false);
        // Projects the response onto its inner Views array.
        return result.Transform(x =>
        {
            return x.Views.Views;
        });
    }

    #endregion

    #region ListAllPagesForSiteAsync

    public Task<IResult<IView[]?>> ListAllPagesForSiteAsync(
                                                        CancellationToken cancel,
                                                        ViewsSorter sortBy = null,
                                                        int pageSize = TableauServerConnectionOptions.DefaultPageSize)
    {
        // Not async: the pager task is returned directly, and the feature check happens inside
        // ListPageForSiteAsync for each page.
        return Pager.GetAllAsync<IView>(
                            pageSize,
                            (pageCancel, paging) => ListPageForSiteAsync(pageCancel, sortBy, paging),
                            cancel);
    }

    #endregion

    #region ListPageForSiteAsync

    public Task<IPagedResult<IView>> ListPageForSiteAsync(
                                                        CancellationToken cancel,
                                                        ViewsSorter sortBy = null,
                                                        IPagingOptions paging = null)
    {
        // Without QueryViewsForSite support, a failed paged result is returned at once and no
        // request is sent.
        if (!VerifyFeature(s => s.Views, ViewFeatures.QueryViewsForSite, out var ex))
            return Task.FromResult(PagedResult<IView>.FromException(ex));
        var builder = new SiteRequestBuilder(CurrentSite)
        {
            Method = HttpMethod.Get,
            Endpoint = $"/{ENDPOINT}"
        };

        // build sort first and override whatever was in the options
        sortBy ??= ViewsSorter.Default();
        builder.Query.AddOrUpdate(sortBy.BuildSortExpression(ServerConnection));

        // The selector tells the client where the views sit in each page's response.
        return HttpClient.ExecuteSiteRequestAsync<ViewsResponse, IView>(
                            builder,
                            paging,
                            x => x.Views.Views,
                            cancel);
    }

    #endregion
}
