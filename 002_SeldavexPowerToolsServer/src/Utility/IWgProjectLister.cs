/*
 * Declares one call that lists all Wg server projects, returned as an array inside an IResult.
 */
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.WgServer.Interfaces;

namespace Seldavex.PowerTools.Server.Utility
{
    public interface IWgProjectLister
    {
        Task<IResult<IProject[]>> ListAllAsync(CancellationToken cancel);
    }
}
