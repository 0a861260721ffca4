/*
 * Declares one call that lists web server process statuses, returned as an array inside an
 * IResult.
 */
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Utility
{
    public interface IWebServerInfoProcessStatusLister
    {
        Task<IResult<IWebServerInfoProcessStatus[]>> ListAllAsync(CancellationToken cancel);
    }
}
