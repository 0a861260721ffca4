using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.WgServer.Interfaces
{
    /// <summary>
    /// Projects of a site through the legacy API.
    /// </summary>
    public interface IProjectsEndpoint
    {
        Task<IResult<IProject>> GetAsync(string projectName, CancellationToken cancel);

        Task<IResult<IProject[]>> GetListAsync(int? parentProjectId = null, CancellationToken cancel = default);

        Task<IResult> SetProjectsOwner(int projectId, int ownerId, CancellationToken cancel);
    }
}
