using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Server.Features;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Rest;
using Seldavex.PowerTools.Server.Rest.Interfaces;
using Seldavex.PowerTools.Server.WgServer;
using Seldavex.PowerTools.Server.WgServer.Interfaces;

namespace Seldavex.PowerTools.Server
{
    /// <summary>
    /// Combines the REST and WgServer connections for one server. Features come from the server
    /// version that the REST connect reports.
    /// </summary>
    internal class SeldavexServerConnection : ISeldavexServerConnection
    {
        public TableauServerConnectionOptions Options { get; }

        public ServerInfo ServerInfo { get; }

        public IWgServerApiConnection WgServerApi { get; }

        public IRestApiConnection RestApi { get; }

        public IServerFeatureSet Features { get; }

        protected SeldavexServerConnection(
            TableauServerConnectionOptions options,
            ServerInfo serverInfo,
            IWgServerApiConnection wgServerConnection,
            IRestApiConnection restConnection
        )
        {
            this.Options = options;
            this.ServerInfo = serverInfo ?? throw new ArgumentNullException(nameof(serverInfo));
            this.WgServerApi = wgServerConnection ?? throw new ArgumentNullException(nameof(wgServerConnection));
            this.RestApi = restConnection ?? throw new ArgumentNullException(nameof(restConnection));
            this.Features = new ServerFeatureSet(this.ServerInfo.ServerVersion);
        }

        /// <summary>
        /// Order matters: the WgServer connector needs the ServerInfo from the REST connection, so
        /// REST connects first. A null connector falls back to the default for its API.
        /// </summary>
        internal static async Task<ConnectResult<ISeldavexServerConnection>> ConnectAsync(
            Uri seldavexServerUrl,
            ApiConnector<IWgServerApiConnection> wgServerConnector,
            ApiConnector<IRestApiConnection> restConnector,
            TableauServerConnectionOptions options,
            CancellationToken cancel
        )
        {
            restConnector = restConnector ?? new RestApiConnector(seldavexServerUrl);

            ConnectResult<IRestApiConnection> restConnectResult = await restConnector.ConnectAsync(options, cancel)
                .ConfigureAwait(false);
            cancel.ThrowIfCancellationRequested();

            // A failed REST connect stops here, and the WgServer API is never tried.
            if (!restConnectResult.Success)
            {
                // Failures keep the server URL and the failing sub-result, with no connection.
                return new ConnectResult<ISeldavexServerConnection>(
                    seldavexServerUrl.ToString(),
                    restConnectResult,
                    null);
            }

            IRestApiConnection restConnection = restConnectResult.AssertConnection();
            ServerInfo serverInfo = restConnection.ServerInfo;

            wgServerConnector = wgServerConnector ?? new WgServerSilentApiConnector(serverInfo);
            ConnectResult<IWgServerApiConnection> wgServerConnectResult =
                await wgServerConnector.ConnectAsync(options, cancel).ConfigureAwait(false);
            cancel.ThrowIfCancellationRequested();

            if (!wgServerConnectResult.Success)
            {
                return new ConnectResult<ISeldavexServerConnection>(
                    seldavexServerUrl.ToString(),
                    wgServerConnectResult,
                    null);
            }

            IWgServerApiConnection wgServerConnection = wgServerConnectResult.AssertConnection();

            SeldavexServerConnection connection =
                new SeldavexServerConnection(options, serverInfo, wgServerConnection, restConnection);

            // On success, the REST connect result provides the outcome details.
            return new ConnectResult<ISeldavexServerConnection>(seldavexServerUrl.ToString(), restConnectResult,
                connection);
        }

        /// <summary>
        ///     Attempts async connect to Seldavex Server.
        /// </summary>
        /// <param name="seldavexServerUrl">
        ///     The root URI for Seldavex Server. Do not include the site URL namespace.
        /// </param>
        /// <param name="options">Optional connectivity settings</param>
        /// <param name="cancel">Optional CancellationToken to allow cancellation of the request.</param>
        /// <returns>
        /// This method yields back as soon as initial information about Seldavex Server is validated,
        /// it does not wait for authentication to complete.
        /// </returns>

        internal static async Task<ConnectResult<ISeldavexServerConnection>> ConnectAsync(Uri seldavexServerUrl,
            TableauServerConnectionOptions options, CancellationToken cancel)
        {
            // options is not checked for null, but its Logger is used below.
            if (seldavexServerUrl == null)
                throw new ArgumentNullException(nameof(seldavexServerUrl));

            ConnectResult<ISeldavexServerConnection> connectResult =
                await ConnectAsync(seldavexServerUrl, null, null, options, cancel).ConfigureAwait(false);
            cancel.ThrowIfCancellationRequested();

            if (connectResult.Success)
            {
                options.Logger.LogSeldavexServerConnectionCreated(seldavexServerUrl.ToString(), connectResult.AssertConnection());
            }
            else
            {
                // Event 1020 pairs with 1021 for a created connection.
                options.Logger.LogError(
                    1020,
                    connectResult.Exception,
                    "Could not connect to Seldavex Server at {SeldavexServerUrl}", seldavexServerUrl);
            }

            return connectResult;
        }
    }
}
