using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.WgServer.Interfaces
{
    /// <summary>
    /// Views of a site through the legacy API.
    /// </summary>
    public interface IViewsEndpoint
    {
        Task<IResult<IView[]>> ListAllPagesAsync(CancellationToken cancel);

        Task<IPagedResult<IView>> ListPageAsync(CancellationToken cancel, IPagingOptions paging = null);
    }
}
