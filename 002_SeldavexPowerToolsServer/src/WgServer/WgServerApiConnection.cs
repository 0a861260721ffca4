/*
 * Connects to a server's vizportal API, learns its version from an auth-info probe, and signs into
 * a site with either a session token or a username and password. ConnectAsync builds an HTTP
 * client, fetches auth info under two user agents and merges the results, then wraps the client in
 * a connection carrying server info and a feature set derived from the version. Every SignInAsync
 * overload funnels into one method that picks the token or password path. The token path writes
 * the session cookie onto the shared client and verifies it by listing sites. The password path
 * logs in on a separate client and copies its cookies to the shared one only when the signed-in
 * site matches the requested one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Collections.Generic;
using Seldavex.PowerTools.Server.Features;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.WgServer.Interfaces;
using Seldavex.PowerTools.Server.WgServer.Serialization;
using Seldavex.PowerTools.Server.WgServer.Serialization.Authentication;

namespace Seldavex.PowerTools.Server.WgServer
{
    internal class WgServerApiConnection : IWgServerApiConnection
    {
        public ServerInfo ServerInfo { get; }
        public IServerFeatureSet Features { get; }
        /// <summary>
        /// Only the token path sets this, after the GetSites check passes; the password path
        /// returns success without changing it.
        /// </summary>
        public Boolean SignedIn { get; private set; }
        public TableauServerConnectionOptions ConnectionOptions => _httpClient.Options;
        /// <summary>
        /// Reads the session cookie back from the shared client's cookie container, giving an empty
        /// string when the client, the container or the cookie is absent.
        /// </summary>
        public string WgSessionId =>
            _httpClient?.HttpClientCookieContainer?.GetAllCookies()[WORKGROUP_SESSION_ID_COOKIE_NAME]?.Value ??
            string.Empty;

        internal WgServerApiConnection(ServerInfo serverInfo, IWgServerHttpClient httpClient,
            ILogger logger)
        {
            ServerInfo = serverInfo;
            // Only the HTTP client is null-checked; serverInfo must also be non-null, because its
            // ServerVersion is read just below.
            _httpClient = httpClient ?? throw new ArgumentNullException(nameof(httpClient));
            _logger = logger;
            Features = new ServerFeatureSet(ServerInfo.ServerVersion);
        }

        /// <summary>
        /// On a failed probe the result still carries the base URI and the auth-info result, but
        /// its connection is null, so callers must check it.
        /// </summary>
        internal static async Task<ConnectResult<IWgServerApiConnection>> ConnectAsync(Uri seldavexServerUrl,
            TableauServerConnectionOptions options,
            CancellationToken cancel)
        {
            options.Logger.LogDebug("Connecting to {0}", seldavexServerUrl.AbsoluteUri);
            var httpClient = new WgServerHttpClient(seldavexServerUrl, options);

            var authInfoResult = await GetAuthInfoAsync(httpClient, options.Logger, cancel).ConfigureAwait(false);

            options.Logger.LogDebug("GetAuthInfoAsync result is {0} with status code {1}", authInfoResult.Success,
                authInfoResult.StatusCode);
            options.Logger.LogDebug("GetAuthInfoAsync result body is {0} ", authInfoResult.Content);

            IWgServerApiConnection? serverConnection = null;
            if (authInfoResult.Success)
            {
                // The server version comes only from the merged auth info returned by
                // GetAuthInfoAsync.
                var version = SeldavexServerVersion.FromWgServerVersion(authInfoResult.Data.Version);
                serverConnection = new WgServerApiConnection(new ServerInfo(httpClient.BaseUri, version), httpClient,
                    options.Logger);
            }

            return new ConnectResult<IWgServerApiConnection>(httpClient.BaseUri.ToString(), authInfoResult,
                serverConnection);
        }

        /// <summary>
        /// Makes no network call: the auth-info probe is skipped, EmptySuccess is reported, and the
        /// version comes entirely from the supplied ServerInfo.
        /// </summary>
        internal static Task<ConnectResult<IWgServerApiConnection>> ConnectAsync(ServerInfo serverInfo,
            TableauServerConnectionOptions options, CancellationToken cancel)
        {
            options.Logger.LogDebug("Connecting to {0}", serverInfo.Url.AbsoluteUri);
            var httpClient = new WgServerHttpClient(serverInfo.Url, options);
            IWgServerApiConnection serverConnection =
                new WgServerApiConnection(serverInfo, httpClient, options.Logger);
            return Task.FromResult(new ConnectResult<IWgServerApiConnection>(httpClient.BaseUri.ToString(),
                Result.EmptySuccess, serverConnection));
        }
        public async Task<SignInResult<IWgServerApiSiteConnection>> SignInAsync(ISeldavexSiteConnectionInfo connectionInfo,
            CancellationToken cancel)
        {
            if (connectionInfo == null)
                throw new ArgumentNullException(nameof(connectionInfo));

            _logger.LogDebug("Normalizing site URL");
            // The only normalization done is mapping a null namespace to an empty string.
            var expectedSiteUrl = connectionInfo.SiteUrlNamespace ?? "";
            _logger.LogDebug("Normalized site URL is {0}", expectedSiteUrl);

            // Web-browser sign-in and personal access tokens are handled identically; everything
            // else is treated as username and password.
            if (connectionInfo.UseWebBrowserSignin || connectionInfo.UsePersonalAccessToken)
            {
                return await SignInAsyncWithToken(connectionInfo, expectedSiteUrl, cancel);
            }

            return await SignInAsyncWithUsernameAndPassword(connectionInfo, expectedSiteUrl, cancel);
        }

        private async Task<SignInResult<IWgServerApiSiteConnection>> SignInAsyncWithToken(ISeldavexSiteConnectionInfo connectionInfo,
            string expectedSiteUrl, CancellationToken cancel)
        {
            _logger.LogDebug("Creating WgServerApiSiteConnection");

            // The site connection shares this connection's client, so the cookie set below is the
            // session it will send.
            var siteConnection = new WgServerApiSiteConnection(this, _httpClient, _logger);

            if (!ConnectionOptions.NetworkLogging.Equals(NetworkLogging.None))
            {
                _logger.LogInformation("Overriding old session id with the provided auth token");
            }

            // Writes the token as the session-id cookie for the base URI, replacing any earlier
            // session value.
            _httpClient.HttpClientCookieContainer.SetCookies(_httpClient.BaseUri,
                                                             $"{WORKGROUP_SESSION_ID_COOKIE_NAME}={connectionInfo.AuthToken}"); //Will clobber any existing cookies

            await siteConnection.SetAuthInfoWithToken(connectionInfo, cancel).ConfigureAwait(false);

            _logger.LogDebug("Testing authenticated session by fetching sites");

            // Listing sites serves as the check that the token is accepted; nothing else validates
            // it.
            var siteRes = await siteConnection.GetSitesAsync(cancel).ConfigureAwait(false);

            if (siteRes.Success)
            {
                _logger.LogDebug("GetSites test passed");
                SignedIn = true;
                return SignInResult<IWgServerApiSiteConnection>.Successful(_httpClient.BaseUri, connectionInfo, siteRes,
                    siteConnection);
            }

            _logger.LogDebug("GetSites test failed. Status = {0}, Content = {1}", siteRes.StatusCode, siteRes.Content);

            // Failure here reports an empty site list rather than null.
            return SignInResult<IWgServerApiSiteConnection>.Failure(_httpClient.BaseUri, connectionInfo, siteRes, new List<SignInSite>());
        }

        private async Task<SignInResult<IWgServerApiSiteConnection>> SignInAsyncWithUsernameAndPassword(ISeldavexSiteConnectionInfo connectionInfo,
            string expectedSiteUrl, CancellationToken cancel)
        {

            var httpClient = _httpClient.BaseUri;
            // Login runs on a separate client so its cookies reach the shared client only on the
            // success branch below.
            var httpClientForLogin = new WgServerHttpClient(httpClient, _httpClient.Options);
            var siteConnection = new WgServerApiSiteConnection(this, httpClientForLogin, _logger);
            var loginRes = await siteConnection.SignInAsync(expectedSiteUrl,
                connectionInfo.Username!, connectionInfo.Password, cancel).ConfigureAwait(false);
           
            var signedIntoSiteUrlNamespace = loginRes.Data?.SuccessfulLogin?.User?.SiteUrlNamespace;
            var signedIntoSiteDisplayName = loginRes.Data?.SuccessfulLogin?.User?.SiteDisplayName;

            // True only when the server placed the user on the requested site; for example,
            // requesting "" and landing on "sales" gives false, and the sign-in fails even though
            // the credentials worked.
            var cookiesSet = SeldavexConstants.SiteUrlComparer.Equals(expectedSiteUrl, signedIntoSiteUrlNamespace);
         
            if (loginRes.Success && cookiesSet)
            {
                // Copies the login session cookies onto the shared client; SignedIn is left
                // unchanged on this path.
                _httpClient.HttpClientCookieContainer.Add(httpClientForLogin.HttpClientCookieContainer.GetAllCookies());
                return SignInResult<IWgServerApiSiteConnection>.Successful(httpClient, connectionInfo, loginRes, siteConnection);
            }

            //Check to see if we could still use the creds to log into a different site
            List<SignInSite>? sites = null;
            var successfulLogin = loginRes.Data?.SuccessfulLogin;
            if (successfulLogin != null)
            {
                // A successful login to the wrong site can carry an error listing the other sites
                // these credentials may use.
                sites = successfulLogin.Error?.Sites?.ExceptNulls().Select(x => new SignInSite(x.UrlNamespace, x.DisplayName)).ToList();

                //Make sure we have signedIntoSiteUrlNamespace included in the sites       
                if (!cookiesSet && signedIntoSiteUrlNamespace != null && (sites == null || !sites.Any(x => SeldavexConstants.SiteUrlComparer.Equals(x.UrlNamespace, signedIntoSiteUrlNamespace))))
                {
                    
                    // Appends the site actually signed into when it is missing from the list; for
                    // example, [a, b] with a sign-in to c becomes [a, b, c].
                    sites = sites ?? new();

                    sites.Add(new SignInSite(signedIntoSiteUrlNamespace, signedIntoSiteDisplayName));
                }
            }
            else if (loginRes.Data?.FailedLogin != null)
            {
                // A failed login may still list sites; this stays null when it lists none.
                sites = loginRes.Data.FailedLogin.Sites?.ExceptNulls().Select(x => new SignInSite(x.UrlNamespace, x.DisplayName)).ToList();
            }

            // The site list is null when neither the successful nor the failed login data supplied
            // one.
            return SignInResult<IWgServerApiSiteConnection>.Failure(httpClient, connectionInfo, loginRes, sites);
        }

        public Task<SignInResult<IWgServerApiSiteConnection>> SignInAsync(string siteUrlNamespace, string username,
            string password, CancellationToken cancel)
        {
            // Null namespace becomes "" before routing through the main SignInAsync.
            var connectionInfo = new SeldavexServerConnectionInfo
                                 {SiteUrlNamespace = siteUrlNamespace ?? "", Username = username, Password = password};
            return SignInAsync(connectionInfo, cancel);
        }

        public Task<SignInResult<IWgServerApiSiteConnection>>
            SignInAsync(string siteUrlNamespace, string authToken, CancellationToken cancel)
        {
            if (!ConnectionOptions.NetworkLogging.Equals(NetworkLogging.None))
            {
                _logger.LogInformation("Building SeldavexServerConnectionInfo. SiteUrlNamespace = {0}",
                    siteUrlNamespace);
            }

            // Setting UseWebBrowserSignin routes this request to the token path.
            var connectionInfo = new SeldavexServerConnectionInfo
            {
                SiteUrlNamespace = siteUrlNamespace ?? "",
                AuthToken = authToken,
                UseWebBrowserSignin = true
            };
            return SignInAsync(connectionInfo, cancel);
        }

        /// <summary>
        /// Makes two requests in order, under the "Tabcmd" agent and then the SDK agent, returning
        /// the first failure as is. On success it fills URLs missing from the SDK result using the
        /// Tabcmd result.
        /// </summary>
        internal static async Task<IResult<AuthInfo>> GetAuthInfoAsync(IWgServerHttpClient httpClient, ILogger logger,
            CancellationToken cancel)
        {
            async Task<IResult<AuthInfo>> GetErrResAsync(string userAgent)
            {
                // Every request sends the same fixed query; only the user agent differs between
                // the two calls.
                var query = new {  fn = "xml", locale = "en", browserTimeZone = 0.31 };
                var builder = new RequestBuilder(RequestTimeoutCategory.Default)
                              {
                                  Method = HttpMethod.Get,
                                  Endpoint = "/vizportal/api/clientxml/auth",
                                  Query = new QueryStringBuilder(query),
                                  UserAgent = userAgent
                              };
                // Handed to RetryHelper with a count of 3 and a 500 ms delay; the log call sits
                // inside the delegate, so it is written each time the helper invokes it.
                return await RetryHelper.RetryAsync(() =>
                {
                    logger.LogInformation("Issuing GET request to {0} at {1}", httpClient.BaseUri.AbsoluteUri,
                        builder.Endpoint);
                    return httpClient.ExecuteRequestAsync<AuthInfo>(builder, cancel);

                }, null, 3, TimeSpan.FromMilliseconds(500), cancel);
            }

            var tabcmdRes = await GetErrResAsync("Tabcmd").ConfigureAwait(false);
            logger.LogDebug("Tabcmd Auth info GET result: Status = {0}, Content = {1}", tabcmdRes.StatusCode,
                tabcmdRes.Content);
            if (!tabcmdRes.Success)
                return tabcmdRes;

            var serverSdkRes = await GetErrResAsync(UserAgents.ServerSdk).ConfigureAwait(false);
            logger.LogDebug("ServerSDK Auth info GET result: Status = {0}, Content = {1}", serverSdkRes.StatusCode,
                serverSdkRes.Content);
            if (!serverSdkRes.Success)
                return serverSdkRes;

            //We need to do an extra mutation to avoid breaking other usages of AuthInfo, by making the Gap functions apis available.
            try
            {
                // Mutates the SDK result in place; any exception during the merge comes back as a
                // failed result wrapping a ServerSdkException instead of being thrown.
                serverSdkRes.Data.Api.SetMissingUrls(tabcmdRes.Data.Api);
                return serverSdkRes;
            }
            catch (Exception ex)
            {
                return Result<AuthInfo>.FromException(new ServerSdkException($"Error merging the auth info results.", ex));
            }
        }

        /// <summary>
        /// Fetches the public key from the URL named in the auth info, with no retry, unlike the
        /// auth-info requests.
        /// </summary>
        internal static Task<IResult<KeyInfo>> GetKeyInfoAsync(IWgServerHttpClient httpClient, IAuthInfo authInfo,
            CancellationToken cancel)
        {
            var builder = new RequestBuilder(RequestTimeoutCategory.Default)
                          {
                              Method = HttpMethod.Get, Endpoint = authInfo.Api.GetPublicKeyWithIdUrl.Url
                          };
            return httpClient.ExecuteRequestAsync<KeyInfo>(builder, cancel);
        }

        /// <summary>
        /// Cookie name used both to write the token and to read WgSessionId back.
        /// </summary>
        private const string WORKGROUP_SESSION_ID_COOKIE_NAME = "workgroup_session_id";
        /// <summary>
        /// Shared with token-path site connections and the target for cookies copied after a
        /// password login.
        /// </summary>
        private readonly IWgServerHttpClient _httpClient;
        private ILogger _logger;
    }
}
