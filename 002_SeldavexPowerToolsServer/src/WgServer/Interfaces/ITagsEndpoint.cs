using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.WgServer.Interfaces
{
    /// <summary>
    /// Tags of a site through the legacy API.
    /// </summary>
    public interface ITagsEndpoint
    {
        Task<IResult<string[]>> GetListAsync(CancellationToken cancel);
    }
}
