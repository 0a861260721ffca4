/*
 * Keeps a site-scoped session with the server and exposes it to endpoint objects and to
 * publishing. A session is opened either by password sign-in, which is redone when the HTTP client
 * raises its reauthentication event, or by a supplied token, which also starts a background
 * keepalive. AuthInfo, site namespace, prefix and the stored credentials are shared state: the
 * endpoints built in the constructor read them through this instance, and sign-in replaces them.
 * Publishing creates an upload session, appends the stream in chunks, fetches key information and
 * posts a caller-built commit. Disposal signs out and detaches the reauthentication handler.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;

using Microsoft.Extensions.Logging;

using Seldavex.PowerTools.Server.Encryption;
using Seldavex.PowerTools.Server.Features;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.WgServer.Endpoints;
using Seldavex.PowerTools.Server.WgServer.Interfaces;
using Seldavex.PowerTools.Server.WgServer.Serialization;
using Seldavex.PowerTools.Server.WgServer.Serialization.Authentication;
using static Seldavex.PowerTools.Server.WgServer.Serialization.FileUpload;
using static Seldavex.PowerTools.Server.WgServer.Serialization.Sites;
using Seldavex.PowerTools.Text;

namespace Seldavex.PowerTools.Server.WgServer
{
    /// <summary>
    /// The same instance is handed to every endpoint as their site connection, so a later sign-in
    /// changes the AuthInfo and namespace that all of them see.
    /// </summary>
    internal class WgServerApiSiteConnection : IWgServerApiSiteConnection, IApiConnection, IDisposable, IWgServerPublisher
    {
        const int MEGABYTE = 1024 * 1024;
        /// <summary>
        /// 512 KiB, or 524,288 bytes, per append request; a 1,200,000-byte stream goes up as chunks
        /// of 524,288, 524,288 and 151,424 bytes.
        /// </summary>
        const int UPLOAD_CHUNK_SIZE = 512 * 1024;
        const int MAX_UPLOAD_CHUNK_SIZE = 64 * MEGABYTE;
        IWgServerHttpClient _httpClient;
        /// <summary>
        /// Username and password are kept after sign-in so RefreshAuthenticationAsync and the
        /// non-token publish path can sign in again without the caller.
        /// </summary>
        string _username;
        string _password;
        string _authToken;
        /// <summary>
        /// Set only by SetAuthInfoWithToken; it makes publishing reuse this session instead of
        /// opening a second password sign-in.
        /// </summary>
        bool _useTokenBasedAuth;
        Thread _authKeepaliveThread;
        public AdminType AdminType { get; private set; }

        public IServerFeatureSet Features => ServerConnection?.Features;

        public ServerInfo ServerInfo { get; }
        public TableauServerConnectionOptions ConnectionOptions => _httpClient.Options;

        public string SiteUrlNamespace { get; private set; }
        public string SitePrefix { get; private set; }

        public IDataSourcesEndpoint DataSources { get; }

        public IProjectsEndpoint Projects { get; }

        public ISystemEndpoint System { get; }

        public ITagsEndpoint Tags { get; }

        public IUsersEndpoint Users { get; }

        public IViewsEndpoint Views { get; }

        public IWorkbooksEndpoint Workbooks { get; }
        public IWebEndpoint Web { get; }

        public IWgServerApiConnection ServerConnection { get; }
        public IAuthInfo AuthInfo { get; private set; }

        readonly ILogger _logger;

        /// <summary>
        /// The reauthentication handler is attached before any endpoint exists, and every endpoint
        /// shares this HTTP client, so any request that needs a new login is routed back here.
        /// </summary>
        internal WgServerApiSiteConnection(IWgServerApiConnection serverConnection, IWgServerHttpClient httpClient, ILogger logger)
        {
            ServerConnection = serverConnection ?? throw new ArgumentNullException(nameof(serverConnection));
            ServerInfo = ServerConnection.ServerInfo;
            _logger = logger;
            _httpClient = httpClient ?? throw new ArgumentNullException(nameof(httpClient));
            _httpClient.Reauthenticate += OnHttpReauthenticateEventHandler;

            DataSources = new DataSourcesEndpoint(this, _httpClient);
            Projects = new ProjectsEndpoint(this, _httpClient);
            System = new SystemEndpoint(this, _httpClient);
            Tags = new TagsEndpoint(this, _httpClient);
            Users = new UsersEndpoint(this, _httpClient);
            Views = new ViewsEndpoint(this, _httpClient);
            Workbooks = new WorkbooksEndpoint(this, _httpClient);
            Web = new WebEndpoint(this, _httpClient);
        }

        /// <summary>
        /// With no AuthInfo there was never a sign-in and no logout URL is known, so a completed
        /// task is returned without sending anything.
        /// </summary>
        Task SignOutAsync(CancellationToken cancel)
        {
            if(AuthInfo == null)
            {
                return Task.FromResult(0);
            }

            var request = new RequestBuilder()
            {
                Method = HttpMethod.Get,
                Endpoint = AuthInfo.Api.LogoutUrl.Url,
            };

            return _httpClient.ExecuteRequestAsync(request, cancel);
        }

        /// <summary>
        /// Adapts the void event signature to the Task-returning method; the event raiser does not
        /// get the Task to await.
        /// </summary>
        async void OnHttpReauthenticateEventHandler(object sender, ReauthenticationEventArgs args) => await OnHttpReauthenticate(sender, args);
        /// <summary>
        /// Lists sites every five minutes on its own thread to keep a token session in use. Only a
        /// 401 or 404 result ends the loop; success and every other failure keep it going.
        /// </summary>
        async void TokenAuthSessionKeepalive()
        {
            var cancel = new CancellationToken(false);
            while (true)
            {
                Thread.Sleep(TimeSpan.FromMinutes(5));
                var sitesResult = await GetSitesAsync(cancel).ConfigureAwait(false);
                if (!sitesResult.Success)
                {
                    if (sitesResult.StatusCode == HttpStatusCode.Unauthorized || sitesResult.StatusCode == HttpStatusCode.NotFound)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Signs in again only when a password sign-in left an authenticity token and the failing
        /// request is not under "/auth/", so a failure on an auth call is not answered with another
        /// sign-in. The cancel branch runs before any await, so Cancel is already set when the
        /// event call returns.
        /// </summary>
        internal async Task OnHttpReauthenticate(object sender, ReauthenticationEventArgs args)
        {
            var uri = args.Response?.RequestMessage?.RequestUri;
            if (AuthInfo?.AuthenticityToken != null && uri != null && uri.ToString().IndexOf("/auth/", StringComparison.OrdinalIgnoreCase) == -1)
            {
                await RefreshAuthenticationAsync(CancellationToken.None).ConfigureAwait(false);
            }
            else
            {
                args.Cancel = true;
            }
        }

        /// <summary>
        /// Reuses the namespace and credentials stored by the last SignInAsync; before any password
        /// sign-in they are null.
        /// </summary>
        internal Task<IResult<SuccessfulOrFailedLogin>> RefreshAuthenticationAsync(CancellationToken cancel)
        {
            return SignInAsync(SiteUrlNamespace, _username, _password, cancel);
        }

        /// <summary>
        /// Unlike SignInAsync, a failure to fetch auth info throws ServerSdkException instead of
        /// returning a failed result. The keepalive thread starts only when the auth info carries a
        /// user; being a background thread, it does not keep the process alive.
        /// </summary>
        internal async Task<IResult<AuthInfo>> SetAuthInfoWithToken(ISeldavexSiteConnectionInfo connectionInfo, CancellationToken cancel)
        {
            var authInfoResult = await WgServerApiConnection.GetAuthInfoAsync(_httpClient, _logger, cancel).ConfigureAwait(false);
            if (!authInfoResult.Success)
            {
                throw new ServerSdkException($"Could not get authentication information. {ServerInfo}", authInfoResult.Exception);
            }
            _useTokenBasedAuth = true;
            _authToken = connectionInfo.AuthToken;
            AuthInfo = authInfoResult.Data;
            if (authInfoResult.Data.User != null)
            {
                SiteUrlNamespace = authInfoResult.Data.User.SiteUrlNamespace;
                SitePrefix = authInfoResult.Data.User.SitePrefix;
                _authKeepaliveThread = new Thread(()=>
                {
                    TokenAuthSessionKeepalive();
                });

                _authKeepaliveThread.IsBackground = true;
                _authKeepaliveThread.Start();
            }
            return authInfoResult;
        }

        /// <summary>
        /// Each attempt fetches fresh auth info first, because the login form needs the current
        /// authenticity token and the server's public key. The retry count 3 and the 500 ms delay
        /// go to RetryHelper together with the retryable test below.
        /// </summary>
        internal Task<IResult<SuccessfulOrFailedLogin>> SignInAsync(string siteUrlNamespace, string username, string password, CancellationToken cancel)
        {
            return RetryHelper.RetryAsync(async () =>
            {
                var authInfoResult = await WgServerApiConnection.GetAuthInfoAsync(_httpClient, _logger, cancel).ConfigureAwait(false);
                if (!authInfoResult.Success)
                {
                    throw new ServerSdkException($"Could not get authentication information. {ServerInfo}", authInfoResult.Exception);
                }

                AuthInfo = authInfoResult.Data;
                _username = username;
                // Credentials are stored before the login is posted, so they stay stored even when
                // that login fails.
                _password = password;

                var _ = AuthInfo.Api.LoginUrl.Url;

                var fields = new Dictionary<string, string>
                {
                    {"username", username},
                    {"format", "xml"}
                };

                // The password is encrypted with the exponent and modulus from AuthInfo; a null
                // password is encrypted as an empty string.
                fields.Add("crypted", EncryptionHelper.AssymmetricEncrypt(AuthInfo.Exponent, AuthInfo.Modulus, password ?? string.Empty));

                // A null namespace stays null and is dropped by the filter below, so target_site
                // is sent only when a namespace is given.
                fields.Add("target_site", siteUrlNamespace == string.Empty ? "" : siteUrlNamespace);

                fields.Add("authenticity_token", AuthInfo.AuthenticityToken);

                var content = new MultipartFormDataContent();
                // Fields with a null value, such as a missing username or authenticity token, are
                // left out of the multipart form.
                foreach(var field in fields.Where(x => x.Value != null))
                {
                    content.Add(new StringContent(field.Value), field.Key);
                }

                var request = new RequestBuilder
                {
                    Method = HttpMethod.Post,
                    Endpoint = AuthInfo.Api.LoginUrl.Url,
                    Content = content
                };

                var result = await _httpClient.ExecuteRequestAsync<SuccessfulOrFailedLogin>(request, cancel).ConfigureAwait(false);

                if (result.Success)
                {
                    // A failed request or a failed-login payload leaves the previous namespace,
                    // prefix and admin type as they were.
                    if (result.Data?.SuccessfulLogin != null)
                    {
                        SiteUrlNamespace = result.Data.SuccessfulLogin.User.SiteUrlNamespace;
                        SitePrefix = result.Data.SuccessfulLogin.User.SitePrefix;
                        AdminType = result.Data.SuccessfulLogin.User.AdminType;
                    }
                }

                return result;
            }, (IResult<SuccessfulOrFailedLogin> result) =>
            {
                // Only numeric server error codes 16 and 50 make the sign-in count as retryable. A
                // non-numeric code, or a failure without a SeldavexServerException, is returned as
                // it is.
                if (result.Exception is SeldavexServerException exception && exception.Code.IsInt())
                {
                    var code = int.Parse(exception.Code);
                    return code == 16 || code == 50;
                }

                return false;
            },
            3,
            TimeSpan.FromMilliseconds(500), cancel);
        }

        /// <summary>
        /// Needs AuthInfo to be set by a prior sign-in; when it has no list-sites URL, the fixed
        /// path is used. Transform maps the payload to its Sites array.
        /// </summary>
        public async Task<IResult<ISite[]>> GetSitesAsync(CancellationToken cancel)
        {
            var request = new RequestBuilder
            {
                Method = HttpMethod.Get,
                Endpoint = AuthInfo.Api.ListSitesUrl?.Url ?? "/vizportal/api/clientxml/list/sites",
            };

            var result = await _httpClient.ExecuteRequestAsync<SitesResponse>(request, cancel).ConfigureAwait(false);
            return result.Transform(x => x.Sites);
        }

        async Task<IResult<T>> IWgServerPublisher.PublishAsync<T>(Stream stream, string commitEndpoint,
                    Func<KeyInfo, IAuthInfo, object> buildCommitContent, Func<string, object> buildCommitQuery, ProgressDelegate progress, CancellationToken cancel)
        {
            // A token session publishes directly on this connection and its own AuthInfo.
            if (_useTokenBasedAuth)
            {
                return await this.PublishAsync<T>(stream, commitEndpoint, buildCommitContent, buildCommitQuery, progress, this, _httpClient, AuthInfo, cancel).ConfigureAwait(false);
            }

            // Otherwise a separate site session is signed in with the stored credentials, and its
            // HTTP client and freshly fetched auth info carry the whole upload. The using block
            // disposes it, which signs it out once the commit returns.
            using (var siteConnectionResult = await ServerConnection.SignInAsync(SiteUrlNamespace, _username, _password, cancel).ConfigureAwait(false))
            {
                var siteConnection = siteConnectionResult.AssertSiteConnection();
                var httpClient = ((WgServerApiSiteConnection)siteConnection)._httpClient;
                var authInfoResult = await WgServerApiConnection.GetAuthInfoAsync(httpClient, _logger, cancel).ConfigureAwait(false);
                var authInfo = authInfoResult.Data;
                return await this.PublishAsync<T>(stream, commitEndpoint, buildCommitContent, buildCommitQuery, progress, siteConnection, httpClient, authInfo, cancel).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Runs create, append per chunk, key fetch and commit in that order; the first failing
        /// step returns its failure wrapped as Result&lt;T&gt;, and no later request is sent.
        /// </summary>
        async Task<IResult<T>> PublishAsync<T>(Stream stream, string commitEndpoint,
            Func<KeyInfo, IAuthInfo, object> buildCommitContent, Func<string, object> buildCommitQuery, ProgressDelegate progress, IWgServerApiSiteConnection siteConnection, IWgServerHttpClient httpClient, IAuthInfo authInfo, CancellationToken cancel)
        {
            var createRequest = new SiteRequestBuilder(siteConnection)
            {
                Method = HttpMethod.Post,
                Endpoint = siteConnection.AuthInfo.Api.FileUploadCreateUrl.Url,
            };

            var createResult = await httpClient.ExecuteRequestAsync<FileUploadResponse>(createRequest, cancel).ConfigureAwait(false);
            if (!createResult.Success)
            {
                return new Result<T>(createResult);
            }

            string uploadSessionId = createResult.Data.UploadSessionId;

            long fileSize = stream.Length;
            long bytesRead = 0;

            // Read from the file and upload it chunk by chunk.
            long offset = 0;
            while (bytesRead < fileSize)
            {
                // Takes the smaller of the chunk size and the bytes still unread; for 1,200,000
                // bytes with 1,048,576 read, that is 151,424.
                var chunkSize = Math.Min(UPLOAD_CHUNK_SIZE, Math.Min(fileSize, fileSize - bytesRead));
                var chunk = new byte[chunkSize];
                var oldBytesRead = bytesRead;
                var chunkRead = 0;
                // ReadAsync may return fewer bytes than asked, so reading repeats until the chunk
                // is full or the stream reports its end.
                while (chunkRead < chunkSize)
                {
                    var read = await stream.ReadAsync(chunk, chunkRead, (int)chunkSize - chunkRead).ConfigureAwait(false);
                    if (read == 0)
                    {
                        break;
                    }
                    chunkRead += read;
                }
                // A chunk that gets no bytes means the stream ended before its Length, so
                // appending stops and the commit follows.
                if (chunkRead == 0)
                {
                    break;
                }
                bytesRead = oldBytesRead + chunkRead;

                byte[] hash = null;
                // Compute MD5 hash.
                using (MD5 md5 = MD5.Create())
                {
                    // The MD5 covers the whole chunk buffer and travels as hex in the append
                    // query.
                    hash = md5.ComputeHash(chunk);
                }

                var content = new ByteArrayContent(chunk);
                content.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");

                var appendRequest = new SiteRequestBuilder(siteConnection, RequestTimeoutCategory.Upload)
                {
                    Method = HttpMethod.Post,
                    Endpoint = authInfo.Api.FileUploadAppendUrl.Url.Replace("%s", uploadSessionId, StringComparison.Ordinal),
                    Query = new QueryStringBuilder(new { offset, md5 = new HexByteString(hash).ToString() }),
                    Content = content,
                };

                var appendResult = await httpClient.ExecuteRequestAsync<FileUploadResponse>(appendRequest, cancel).ConfigureAwait(false);
                if (!appendResult.Success)
                {
                    return new Result<T>(appendResult);
                }

                // Offset advances by the chunk size, so the example sends offsets 0, 524,288 and
                // 1,048,576; progress gets the bytes read so far and the total.
                offset += chunkSize;
                progress?.Invoke(bytesRead, fileSize);
            }

            // Key info is fetched after the upload and passed with authInfo to buildCommitContent.
            var keyResult = await WgServerApiConnection.GetKeyInfoAsync(httpClient, authInfo, cancel).ConfigureAwait(false);
            if (!keyResult.Success)
            {
                return new Result<T>(keyResult);
            }

            var request = new SiteRequestBuilder(siteConnection)
            {
                Method = HttpMethod.Post,
                Endpoint = commitEndpoint,
                Content = buildCommitContent(keyResult.Data, authInfo),
                Query = new QueryStringBuilder(buildCommitQuery?.Invoke(uploadSessionId)),
            };

            return await httpClient.ExecuteRequestAsync<T>(request, cancel).ConfigureAwait(false);
        }

        #region IDisposable Support
        /// <summary>
        /// Makes Dispose run its work at most once; later calls do nothing.
        /// </summary>
        bool disposedValue = false;

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Blocks until the logout request finishes, then detaches the handler so the
                    // shared HTTP client stops calling back into this instance.
                    SignOutAsync(CancellationToken.None).Wait();
                    _httpClient.Reauthenticate -= OnHttpReauthenticateEventHandler;
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
