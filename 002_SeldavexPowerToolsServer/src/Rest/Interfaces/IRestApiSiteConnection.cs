/*
 * Signed-in connection to one site. It links back to its server connection, exposes the current
 * user and site, and groups each REST area as an endpoint property. It is disposable and adds site
 * create, list and delete calls.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Rest.Interfaces.Endpoints;

namespace Seldavex.PowerTools.Server.Rest.Interfaces
{
    public interface IRestApiSiteConnection : IApiConnection, IDisposable
    {
        IRestApiConnection ServerConnection { get; }

        IUserInfo CurrentUser { get; }

        ISite CurrentSite { get; }

        IPublisher Publisher { get; }

        IDataSourcesEndpoint DataSources { get; }

        IGroupsEndpoint Groups { get; }

        IProjectsEndpoint Projects { get; }

        ISchedulesEndpoint Schedules { get; }

        ITasksEndpoint Tasks { get; }

        IUsersEndpoint Users { get; }

        IWorkbooksEndpoint Workbooks { get; }

        IViewsEndpoint Views { get; }

        ILicensingEndpoint Licensing { get; }

        ISubscriptionsEndpoint Subscriptions { get; }

        IContentMigration ContentMigration { get; }

        Task<IResult<ISite>> CreateSiteAsync(string name, string contentUrl, SiteAdminMode? adminMode, CancellationToken cancel);

        /// <summary>
        /// pageSize defaults to DefaultPageSize. Passing null paging to ListSitePageAsync leaves
        /// the page choice to the implementation.
        /// </summary>
        Task<IResult<ISite[]>> ListAllSitePagesAsync(CancellationToken cancel, int pageSize = TableauServerConnectionOptions.DefaultPageSize);

        Task<IPagedResult<ISite>> ListSitePageAsync(CancellationToken cancel, IPagingOptions paging = null);

        /// <summary>
        /// Takes no site id, so the site it deletes is fixed by the connection rather than by the
        /// caller.
        /// </summary>
        Task<IResult> DeleteSiteAsync(CancellationToken cancel);
    }
}
