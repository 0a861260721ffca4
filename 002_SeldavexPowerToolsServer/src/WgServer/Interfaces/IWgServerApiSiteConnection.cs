using System;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.WgServer.Interfaces
{
    /// <summary>
    /// A signed-in site session of the legacy API; disposing it signs out.
    /// </summary>
    public interface IWgServerApiSiteConnection : IApiConnection, IDisposable
    {
        AdminType AdminType { get; }

        string SiteUrlNamespace { get; }

        string SitePrefix { get; }

        IAuthInfo AuthInfo { get; }

        IWgServerApiConnection ServerConnection { get; }

        IDataSourcesEndpoint DataSources { get; }

        IProjectsEndpoint Projects { get; }

        ISystemEndpoint System { get; }

        ITagsEndpoint Tags { get; }

        IUsersEndpoint Users { get; }

        IViewsEndpoint Views { get; }

        IWorkbooksEndpoint Workbooks { get; }

        IWebEndpoint Web { get; }

        Task<IResult<ISite[]>> GetSitesAsync(CancellationToken cancel);
    }
}
