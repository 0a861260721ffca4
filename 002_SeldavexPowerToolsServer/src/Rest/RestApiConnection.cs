using System;
using System.Threading;
using System.Threading.Tasks;
using System.Net.Http;
using System.Xml.Serialization;

using Seldavex.PowerTools.Server.Rest.Serialization;
using static Seldavex.PowerTools.Server.Rest.Serialization.Authentication;
using static Seldavex.PowerTools.Server.Rest.Serialization.Session;
using static Seldavex.PowerTools.Server.Rest.Serialization.Groups;
using static Seldavex.PowerTools.Server.Rest.Serialization.Users;
using Seldavex.PowerTools.Server.Features;
using Seldavex.PowerTools.Server.Rest.Endpoints;
using Seldavex.PowerTools.Server.Rest.Interfaces.Endpoints;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Rest.Interfaces;
using Seldavex.PowerTools.Server.Rest;

namespace Seldavex.PowerTools.Server.Rest
{
    /// <summary>
    /// Wraps one shared HTTP client. It can only be created through ConnectAsync, which first reads
    /// the server version.
    /// </summary>
    public class RestApiConnection : IRestApiConnection
    {
        private readonly IRestHttpClient _httpClient;

        public ServerInfo ServerInfo { get; private set; }
        public IServerFeatureSet Features { get; }
        public IServerEndpoint Server { get; }

        public Sites Sites { get; }

        /// <summary>
        /// Nothing is copied here, so option changes on the client are visible through this
        /// property.
        /// </summary>
        public TableauServerConnectionOptions ConnectionOptions => _httpClient.Options;

        private RestApiConnection(ServerInfo serverInfo, IRestHttpClient httpClient)
        {
            ServerInfo = Guard.AgainstNull(serverInfo, nameof(serverInfo));
            _httpClient = Guard.AgainstNull(httpClient, nameof(httpClient));

            // if the client's baseUrl us updated due to a redirect, update the server info so API calls route correctly
            _httpClient.BaseUrlUpdated += (sender, newUrl) =>
            {
                // The handler reads the constructor's serverInfo parameter, not the property, so
                // each redirect keeps the original server version and replaces only the base URI.
                // Features is not rebuilt; it stays tied to that same version.
                ServerInfo = new ServerInfo(_httpClient.BaseUri, serverInfo.ServerVersion);
            };

            // The feature set is built once from the version known at construction.
            Features = new ServerFeatureSet(ServerInfo.ServerVersion);
            Server = new ServerEndpoint(this, _httpClient);
        }

        internal async static Task<ConnectResult<IRestApiConnection>> ConnectAsync(Uri seldavexServerUrl, TableauServerConnectionOptions options, CancellationToken cancel)
        {
            // The real API version is unknown until the server answers, so the first request uses
            // the minimum version that supports the server-info call.
            var httpClient = new RestHttpClient(seldavexServerUrl, ServerEndpoint.MIN_REST_API_VERISON_FOR_SERVER_INFO_FEATURE, options);
            var result = await ServerEndpoint.GetInfoAsync(httpClient, cancel);
            IRestApiConnection connection = null;
            if (result.Success)
            {
                var serverVersion = SeldavexServerVersion.FromRestApiServerVersion(result.Data, options.RestApiVersionOverride);

                // now we have the serverName, create the serverInfo object and set the api version on the httpClient for future requests
                var serverInfo = new ServerInfo(new Uri(httpClient.BaseUri.GetLeftPart(UriPartial.Authority)), serverVersion);
                // This must run before the connection is created so every later request uses the
                // detected API version instead of the bootstrap one.
                httpClient.SetRestApiVersion(serverInfo.RestApiVersion);

                connection = new RestApiConnection(serverInfo, httpClient);
            }

            // A result is returned on failure too, with a null connection. The URI is read after
            // the info call so it reflects any redirect.
            return new ConnectResult<IRestApiConnection>(httpClient.BaseUri.ToString(), result, connection);
        }

        /// <summary>
        /// Exchanges a personal access token for a session token. Throws ArgumentException when the
        /// token name or secret is empty or expectedSiteUrl is null.
        /// </summary>
        public ISeldavexServerConnectionInfo GetSessionAuthTokenFromPersonalAccessToken(ISeldavexServerConnectionInfo connectionInfo, string expectedSiteUrl, CancellationToken cancel)
        {
            if(String.IsNullOrEmpty(connectionInfo.PersonalAccessTokenName))
                throw new ArgumentException("PersonalAccessTokenName");
            if (String.IsNullOrEmpty(connectionInfo.PersonalAccessTokenSecret))
                throw new ArgumentException("PersonalAccessTokenSecret");
            if (expectedSiteUrl == null)
                throw new ArgumentException("expectedSiteUrl");

            // Throws InvalidCastException for any other ISeldavexServerConnectionInfo
            // implementation.
            var connInfo = (SeldavexServerConnectionInfo)connectionInfo;

            var request = new SignInRequest
            {
                Credentials = new SignInRequest.CredentialsType
                {
                    PersonalAccessTokenName = connInfo.PersonalAccessTokenName,
                    PersonalAccessTokenSecret = connInfo.PersonalAccessTokenSecret,
                    Site = new SignInRequest.CredentialsType.SiteType { ContentUrl = expectedSiteUrl }
                }
            };

            var builder = new RequestBuilder(RequestTimeoutCategory.Default)
            {
                Method = HttpMethod.Post,
                Endpoint = "/auth/signin",
                Content = request
            };

            // This method is synchronous, so it blocks until the sign-in request completes.
            var result = _httpClient.ExecuteRequestAsync<SignInResponse>(builder, cancel).ConfigureAwait(false).GetAwaiter().GetResult();
            // Cancellation is checked after the request, so a cancelled call throws instead of
            // returning the token.
            cancel.ThrowIfCancellationRequested();

            if (result.Success)
            {
                // Add the AuthToken and flip over to normal password authentication
                connInfo.AuthToken = result.Data.Credentials.Token;
                // The caller's object is modified in place and the same instance is returned.
                connInfo.UsePersonalAccessToken = true;

                return connInfo;
            }
            else
            {
                throw new Exception("Failed to sign in with Personal Access Token: " + $"HTTP Code " + result.StatusCode + ", Exception: " + result.Exception.Message);
            }
        }


        /// <summary>
        /// Token and web sign-ins take the token path; everything else signs in with username and
        /// password.
        /// </summary>
        public async Task<SignInResult<IRestApiSiteConnection>> SignInAsync(ISeldavexSiteConnectionInfo connectionInfo, CancellationToken cancel)
        {
            // throw if this is null
            if (connectionInfo == null)
                throw new System.ArgumentNullException("connectionInfo");

            // if the site URI is null, use "" instead since that is the default site name
            var expectedSiteUrl = connectionInfo.SiteUrlNamespace ?? "";

            // If the user signed in using the 'Sign in with web', we have a token instead of username/password, so set that instead
            if (connectionInfo.UseWebBrowserSignin || connectionInfo.UsePersonalAccessToken)
            {
                var info = (SeldavexServerConnectionInfo)connectionInfo;

                // if we used a Personal Access Token, we get a session AuthToken before switching to username/password authentication
                if (connectionInfo.AuthToken == null)
                {
                    // This also runs for a web sign-in with no token, which then throws because no
                    // access-token name is set.
                    info = (SeldavexServerConnectionInfo)GetSessionAuthTokenFromPersonalAccessToken(info, expectedSiteUrl, cancel);
                }
                return await SignInAsyncWithToken(info, expectedSiteUrl, cancel);
            }

            // otherwise use the username/password form as usual
            return await SignInAsyncWithUsernameAndPassword(connectionInfo, expectedSiteUrl, cancel);
        }

        /// <summary>
        /// Assumes there is a token in the session cookies; 
        /// </summary>
        private async Task<SignInResult<IRestApiSiteConnection>> SignInAsyncWithToken(ISeldavexSiteConnectionInfo connectionInfo, string expectedSiteUrl, CancellationToken cancel)
        {
            // The token is set on the shared client first so the session request and all later
            // requests carry it.
            _httpClient.SetToken(connectionInfo.AuthToken);

            // Set expected site ID and user ID to empty (may be assigned a real value by the sign-in response)
            var expectedSiteId = Guid.Empty;
            // These placeholders are only used after a successful response overwrites them.
            var expectedUserId = Guid.Empty;

            var builder = new RequestBuilder(RequestTimeoutCategory.Default)
            {
                Method = HttpMethod.Get,
                Endpoint = "/sessions/current"
            };

            // The site and user IDs come from the current session, not from expectedSiteUrl.
            var result = await _httpClient.ExecuteRequestAsync<SessionResponse>(builder, cancel).ConfigureAwait(false);

            if (result.Success)
            {
                expectedSiteId = result.Data.Session.Site.Id;
                expectedUserId = result.Data.Session.User.Id;
            }
            else
            {
                return SignInResult<IRestApiSiteConnection>.Failure(
                    _httpClient.BaseUri,
                    connectionInfo,
                    result,
                    null);
            }

            // Otherwise, succeed sign-in and create RestApiSiteConnection
            var siteConnection = new RestApiSiteConnection(this, expectedSiteId, expectedUserId, connectionInfo.AuthToken, connectionInfo, _httpClient.Options);
            return SignInResult<IRestApiSiteConnection>.Successful(
                _httpClient.BaseUri,
                connectionInfo,
                result,
                siteConnection);
        }

        private async Task<SignInResult<IRestApiSiteConnection>> SignInAsyncWithUsernameAndPassword(ISeldavexSiteConnectionInfo connectionInfo, string expectedSiteUrl, CancellationToken cancel)
        {
            // Build sign in request
            var request = new SignInRequest
            {
                Credentials = new SignInRequest.CredentialsType
                {
                    Name = connectionInfo.Username,
                    Password = connectionInfo.Password,
                    Site = new SignInRequest.CredentialsType.SiteType { ContentUrl = expectedSiteUrl }
                }
            };

            // Get response and deserialize it.
            var builder = new RequestBuilder(RequestTimeoutCategory.Default)
            {
                Method = HttpMethod.Post,
                Endpoint = "/auth/signin",
                Content = request
            };

            var result = await _httpClient.ExecuteRequestAsync<SignInResponse>(builder, cancel).ConfigureAwait(false);
            // A cancelled sign-in throws here instead of returning a result.
            cancel.ThrowIfCancellationRequested();

            // ignores any redirect updates in REST API
            var baseUrl = _httpClient.BaseUri;

            // Sign in succeeded. Create a RestApiSiteConnection with the token.
            if (result.Success)
            {
                // The sign-in response provides the session token and the IDs of the signed-in
                // user and site.
                var creds = result.Data.Credentials;
                var userId = creds.User.Id;
                var siteId = creds.Site.Id;
                var token = creds.Token;

                var siteConnection = new RestApiSiteConnection(this, siteId, userId, token, connectionInfo, _httpClient.Options);

                return SignInResult<IRestApiSiteConnection>.Successful(baseUrl, connectionInfo, result, siteConnection);
            }
            else // sign in request failed
            {
                return SignInResult<IRestApiSiteConnection>.Failure(baseUrl, connectionInfo, result, null);
            }
        }


        /// <summary>
        ///  Signs in with an existing security token
        /// </summary>
        /// <param name="siteUrlNamespace">The site to sign in to; null means the default site</param>
        /// <param name="authToken">A valid security token</param>
        /// <returns>The result of the sign-in attempt</returns>
        public Task<SignInResult<IRestApiSiteConnection>> SignInAsync(string siteUrlNamespace, string authToken, CancellationToken cancel)
        {
            // UseWebBrowserSignin sends this through the token path. A null namespace becomes "",
            // the default site.
            var connInfo = new SeldavexServerConnectionInfo
            {
                SiteUrlNamespace = siteUrlNamespace ?? "",
                AuthToken = authToken,
                UseWebBrowserSignin = true
            };

            // The cast selects the connection-info overload.
            return SignInAsync((ISeldavexSiteConnectionInfo) connInfo, cancel);
        }

        public Task<SignInResult<IRestApiSiteConnection>> SignInAsync(string siteUrlNamespace, string username, string password, CancellationToken cancel)
        {
            // No token flags are set, so this takes the username and password path.
            var connInfo = new SeldavexServerConnectionInfo
            {
                SiteUrlNamespace = siteUrlNamespace ?? "",
                Username = username,
                Password = password
            };

            return SignInAsync((ISeldavexSiteConnectionInfo) connInfo, cancel);
        }
    }
}
