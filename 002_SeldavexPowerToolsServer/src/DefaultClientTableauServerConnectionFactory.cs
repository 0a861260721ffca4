using System;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server
{
    /// <summary>
    /// Utility class used to create Tableau Server connections.
    /// </summary>
    public sealed class DefaultClientTableauServerConnectionFactory : ISeldavexServerConnectionFactory
    {
        /// <summary>
        /// Held rather than copied so option changes made after construction apply to later
        /// connections.
        /// </summary>
        private readonly ISeldavexServerConnectionOptionsCache _optionsCache;
        private readonly ISeldavexServerClient _serverClient;

        /// <summary>
        /// Creates a new <see cref="DefaultClientTableauServerConnectionFactory"/> instance
        /// </summary>
        /// <param name="optionsCache">
        /// The options cache holding the connection options to use.
        /// </param>
        /// <param name="serverClient">
        /// The server client used to connect to Tableau Server
        /// or <c>null</c> to use the <see cref="SeldavexServerClient.Default"/>.
        /// </param>
        public DefaultClientTableauServerConnectionFactory(ISeldavexServerConnectionOptionsCache optionsCache, ISeldavexServerClient serverClient = null)
        {
            // The options cache is required; only the server client has a fallback.
            _optionsCache   = optionsCache ?? throw new ArgumentNullException(nameof(optionsCache));
            _serverClient   = serverClient ?? SeldavexServerClient.Default;
        }

        /// <inheritdoc/>
        public async Task<ConnectResult<ISeldavexServerConnection>> ConnectAsync(
            string url,
            CancellationToken cancel)
        {
            // Every call makes a new connection; no result is reused here.
            return await AttemptConnectionAsync(url, cancel).ConfigureAwait(false);

        }

        private Task<ConnectResult<ISeldavexServerConnection>> AttemptConnectionAsync(
            string url,
            CancellationToken cancel)
        {
            // Read at each attempt, so the options in effect at call time are used, not those at
            // construction.
            TableauServerConnectionOptions options = _optionsCache.CurrentOptions;

            return _serverClient.ConnectAsync(
                url,
                options,
                cancel);
        }
    }
}
