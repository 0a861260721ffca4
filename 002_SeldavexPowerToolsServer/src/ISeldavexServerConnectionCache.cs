using System;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Rest.Interfaces;
using Seldavex.PowerTools.Server.WgServer.Interfaces;

namespace Seldavex.PowerTools.Server
{
    /// <summary>
    /// Defines public members for ISeldavexServerConnectionCache implementations.
    /// </summary>
    public interface ISeldavexServerConnectionCache : IDisposable
    {
        /// <summary>
        /// Returns a server-level connection result. The site methods return SignInResult, because
        /// they sign in.
        /// </summary>
        Task<ConnectResult<ISeldavexServerConnection>> GetServerConnectionAsync(ISeldavexServerConnectionInfo connInfo, CancellationToken cancel);

        /// <summary>
        /// Gets an existing or creates a new site connection and returns the result including support for cancellation and detecting a PAT conflict.
        /// </summary>
        /// <param name="connInfo"></param>
        /// <param name="cancel"></param>
        Task<SignInResult<IRestApiSiteConnection>> GetRestSiteConnectionAsync(ISeldavexServerConnectionInfo connInfo, CancellationToken cancel);

        /// <summary>
        /// Same as GetRestSiteConnectionAsync, but for the IWgServerApiSiteConnection surface.
        /// </summary>
        Task<SignInResult<IWgServerApiSiteConnection>> GetWgSiteConnectionAsync(ISeldavexServerConnectionInfo connInfo, CancellationToken cancel);

        /// <summary>
        /// Removes a connection from the cache. 
        /// </summary>
        /// <param name="connInfo"></param>
        /// <param name="cancel"></param>
        Task<bool> RemoveConnectionAsync(ISeldavexServerConnectionInfo connInfo, CancellationToken cancel);

        /// <summary>
        /// Removes all cached connections. Does not revoke connections or personal access tokens if used for connections.
        /// </summary>
        Task ClearAsync(CancellationToken cancel);

        /// <summary>
        /// Removes connections using a Personal Access Token (PAT) without revoking PATs
        /// </summary>
        Task RemovePatConnectionsAsync(CancellationToken cancel);

        /// <summary>
        /// Determines whether the specified token exists as an active connection.
        /// </summary>
        /// <param name="personalAccessTokenSecret"></param>
        /// <param name="cancel"></param>
        Task<bool> ContainsPersonalAccessTokenSecret(string personalAccessTokenSecret, CancellationToken cancel);
    }
}
