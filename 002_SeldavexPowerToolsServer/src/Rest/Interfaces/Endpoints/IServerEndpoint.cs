using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Interfaces;
using static Seldavex.PowerTools.Server.Rest.Serialization.Server;

namespace Seldavex.PowerTools.Server.Rest.Interfaces.Endpoints
{
    /// <summary>
    /// Contract for server-wide information that does not depend on a site.
    /// </summary>
    public interface IServerEndpoint
    {
        /// <summary>
        /// Get the product version number of the server as of the 3.7 release of the REST API.
        /// </summary>
        Task<IResult<ServerInfoType>> GetInfoAsync(CancellationToken cancel);
    }
}
