/*
 * Server-level REST connection that signs in to sites and returns site connections.
 */
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Rest.Interfaces.Endpoints;

namespace Seldavex.PowerTools.Server.Rest.Interfaces
{
    public interface IRestApiConnection : IApiConnection
    {
        IServerEndpoint Server { get; }

        /// <summary>
        /// Synchronous despite taking a cancellation token. It returns connection info derived from
        /// the given info and the expected site URL.
        /// </summary>
        ISeldavexServerConnectionInfo GetSessionAuthTokenFromPersonalAccessToken(ISeldavexServerConnectionInfo connectionInfo, string expectedSiteUrl, CancellationToken cancel);

        /// <summary>
        /// The new modifier hides the inherited SignInAsync with this parameter list, so callers
        /// get a result typed with IRestApiSiteConnection.
        /// </summary>
        new Task<SignInResult<IRestApiSiteConnection>> SignInAsync(ISeldavexSiteConnectionInfo connectionInfo, CancellationToken cancel);

        Task<SignInResult<IRestApiSiteConnection>> SignInAsync(string siteUrlNamespace, string authToken, CancellationToken cancel);

        Task<SignInResult<IRestApiSiteConnection>> SignInAsync(string siteUrlNamespace, string username, string password, CancellationToken cancel);
    }
}
