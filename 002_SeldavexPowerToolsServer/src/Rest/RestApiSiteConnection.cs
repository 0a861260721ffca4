/*
 * Represents an authenticated REST session tied to one site. The constructor builds its own HTTP
 * client from the parent connection's server URL and API version, installs the session token, and
 * registers a handler that signs in again with the stored credentials when the client asks for it.
 * All endpoint objects share that client. The constructor then blocks while it loads the current
 * user and then the current site, and it throws if either load fails. If either lookup gets
 * Forbidden or an unauthorized error, a locally built record is used instead. Disposing signs out
 * and clears the token.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Server.Extensions;
using Seldavex.PowerTools.Server.Features;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Rest.Endpoints;
using Seldavex.PowerTools.Server.Rest.Interfaces;
using Seldavex.PowerTools.Server.Rest.Interfaces.Endpoints;
using static Seldavex.PowerTools.Server.Rest.Serialization.Authentication;
using static Seldavex.PowerTools.Server.Rest.Serialization.Sites;
using static Seldavex.PowerTools.Server.Rest.Serialization.Users;

namespace Seldavex.PowerTools.Server.Rest
{
    internal class RestApiSiteConnection : Seldavex.PowerTools.Server.Rest.Interfaces.IRestApiSiteConnection
    {
        private readonly IRestHttpClient _httpClient;
        private readonly ISeldavexSiteConnectionInfo _connectionInfo;
        /// <summary>
        /// Used for site-scoped requests and to pick this site out of the full site listing when a
        /// direct lookup is refused.
        /// </summary>
        private readonly Guid _currentSiteId;
        private readonly Guid _currentUserId;

        #region Constructor

        internal RestApiSiteConnection(RestApiConnection connection, Guid siteId, Guid userId, string token, ISeldavexSiteConnectionInfo connectionInfo,
            TableauServerConnectionOptions options)
        {
            // Must be assigned before the client is built, because ServerInfo reads through
            // ServerConnection.
            ServerConnection = connection;
            _connectionInfo = connectionInfo;
            _currentSiteId = siteId;
            _currentUserId = userId;

            // Each site connection gets its own client, so its token is separate from the parent
            // connection's.
            _httpClient = new RestHttpClient(ServerInfo.Url, ServerInfo.RestApiVersion, options);

            _httpClient.SetToken(token);

            // The client raises this event to let the handler refresh the session, or to cancel
            // with args.Cancel.
            _httpClient.Reauthenticate += async (sender, args) =>
            {
                // CurrentUser is still null during the constructor's own user lookup, so failures
                // there are cancelled, not retried. A failing request whose URI contains "/auth/"
                // is also never retried, which stops a failed sign-in from retrying itself in a
                // loop.
                if (CurrentUser != null && args.Response.RequestMessage?.RequestUri?.ToString()?.Contains("/auth/", StringComparison.Ordinal) != true)
                {
                    await RefreshAuthenticationAsync(CancellationToken.None).ConfigureAwait(false);
                }
                else
                {
                    args.Cancel = true;
                }
            };

            // Every endpoint receives the same client, so a token set by
            // RefreshAuthenticationAsync or SignOutAsync applies to all of them at once.
            DataSources = new DataSourcesEndpoint(ServerConnection, this, _httpClient);
            Groups = new GroupsEndpoint(ServerConnection, this, _httpClient);
            Projects = new ProjectsEndpoint(ServerConnection, this, _httpClient);
            Subscriptions = new SubscriptionsEndpoint(ServerConnection, this, _httpClient);
            Schedules = new SchedulesEndpoint(ServerConnection, this, _httpClient);
            Tasks = new TasksEndpoint(ServerConnection, this, _httpClient);
            Users = new UsersEndpoint(ServerConnection, this, _httpClient);
            Workbooks = new WorkbooksEndpoint(ServerConnection, this, _httpClient);
            Views = new ViewsEndpoint(ServerConnection, this, _httpClient);
            Licensing = new LicensingEndpoint(ServerConnection, this, _httpClient);
            ContentMigration = new ContentMigrationEndPoint(ServerConnection, this, _httpClient, _currentSiteId);

            var cancel = CancellationToken.None;

            // Calling .Result blocks the constructor until the request finishes. The user is
            // loaded before the site, and CurrentUser must be set before any later
            // reauthentication can take place.
            var userResult = GetCurrentUserAsync(cancel).Result;
            if (!userResult.Success)
            {
                // The underlying failure is kept as the inner exception, so the connection is
                // never returned half-initialized.
                throw new ServerSdkException("Could not get user information", userResult.Exception);
            }

            CurrentUser = userResult.Data;

            var siteResult = GetCurrentSiteAsync(cancel).Result;
            if (!siteResult.Success)
            {
                throw new ServerSdkException("Could not get site information", siteResult.Exception);
            }

            CurrentSite = siteResult.Data;

            // Publisher gets the raw client and site id, not this connection.
            Publisher = new Publisher(_httpClient, _currentSiteId);
        }

        #endregion

        #region Sessions

        /// <summary>
        /// Sends the sign-out request and then clears the token whatever the result, because the
        /// response is not checked.
        /// </summary>
        private async Task SignOutAsync(CancellationToken cancel)
        {
            var req = new RequestBuilder(RequestTimeoutCategory.Default)
            {
                Method = HttpMethod.Post,
                Endpoint = "/auth/signout",
            };

            await _httpClient.ExecuteRequestAsync(req, cancel).ConfigureAwait(false);
            _httpClient.SetToken(null);
        }

        #endregion

        #region Sites

        /// <summary>
        /// Site creation is sent to the server-level "/sites" path, not a site-scoped one. When the
        /// feature check fails, its failure result is returned and no request is sent. A null
        /// adminMode is passed through as it is.
        /// </summary>
        public async Task<IResult<ISite>> CreateSiteAsync(string siteName, string contentUrl, SiteAdminMode? adminMode, CancellationToken cancel)
        {
            if (!ServerConnection.VerifyFeature(Features.Sites, SiteFeatures.CreateSite, out IResult<ISite> result))
            {
                return result;
            }

            var createRequest = new Serialization.Sites.CreateRequest
            {
                Site = new Serialization.Sites.CreateRequest.SiteType
                {
                    Name = siteName,
                    ContentUrl = contentUrl,
                    AdminMode = adminMode
                }
            };

            var req = new RequestBuilder(RequestTimeoutCategory.Default)
            {
                Method = HttpMethod.Post,
                Endpoint = "/sites",
                Content = createRequest
            };

            var response = await _httpClient.ExecuteRequestAsync<SiteResponse>(req, cancel).ConfigureAwait(false);
            // Unwraps the site element from the response, so a failure passes through with the
            // same result type.
            return response.Transform(x => x.Site);
        }

        private async Task<IResult<IUserInfo>> GetCurrentUserAsync(CancellationToken cancel)
        {
            var req = new SiteRequestBuilder(_currentSiteId, RequestTimeoutCategory.Default)
            {
                Method = HttpMethod.Get,
                Endpoint = "/users/" + _currentUserId.ToUrlSegment()
            };

            var result = await _httpClient.ExecuteSiteRequestAsync<UserResponse>(req, cancel).ConfigureAwait(false);
            if (!result.Success
                && (result.StatusCode == System.Net.HttpStatusCode.Forbidden || result.Exception is UnauthorizedAccessException))
            {
                _httpClient.Options.Logger.LogWarning(_connectionInfo.Username + " does not have permissions to query all users. Some user information on the server may not be returned.");
                return Result<IUserInfo>.FromSuccessData(new UserResponse.UserType { Id = _currentUserId, Name = _connectionInfo.Username, SiteRole = SiteRole.None });
            }

            return result.Transform(x => x.User);
        }

        /// <summary>
        /// Asks for this site by id at server level. The fallback below means only errors other
        /// than Forbidden or unauthorized can fail this lookup.
        /// </summary>
        private async Task<IResult<ISite>> GetCurrentSiteAsync(CancellationToken cancel)
        {
            var req = new RequestBuilder(RequestTimeoutCategory.Default)
            {
                Method = HttpMethod.Get,
                Endpoint = "/sites/" + _currentSiteId.ToUrlSegment()
            };

            var result = await _httpClient.ExecuteRequestAsync<SiteResponse>(req, cancel).ConfigureAwait(false);

            // If the user doesn't have the site role if Server Administrator, they will get an Unauthorized.
            // In that case, try querying all of the sites and use what's in the list. Otherwise, build a Site
            // from what was set in the session.
            if (!result.Success
                && (result.StatusCode == System.Net.HttpStatusCode.Forbidden || result.Exception is UnauthorizedAccessException))
            {
                _httpClient.Options.Logger.LogWarning(_connectionInfo.Username + " does not have permissions to query all sites. Some sites on the server may not be returned");

                // Filled in by the page callback and read by the break callback, which lets the
                // two closures work together.
                Rest.Interfaces.ISite? ret = null;

                await Pager.EnumerateAllAsync(100, 1, async (cancel, paging) =>
                {
                    var pageResult = await ListSitePageAsync(cancel, paging).ConfigureAwait(false);
                    if (pageResult.Success)
                    {
                        // Each successful page overwrites ret with its match or with null. That is
                        // why paging has to stop on the page where the match is found.
                        ret = pageResult.Data.FirstOrDefault(x => x.Id == _currentSiteId);
                    }

                    return pageResult;
                },
                args =>
                {
                    // Ends paging as soon as a match is found, so later pages are not fetched.
                    if (ret != null)
                    {
                        args.PagerAction = PagerAction.Break;
                    }
                }, cancel).ConfigureAwait(false);

                // Reached when no page contained the site or the listing itself failed. An empty
                // site namespace gets the display name "<default>". For example, a namespace of
                // "sales" gives both ContentUrl and Name the value "sales".
                if (ret == null)
                {
                    ret = new SiteType
                    {
                        Id = _currentSiteId,
                        ContentUrl = _connectionInfo.SiteUrlNamespace,
                        Name = _connectionInfo.SiteUrlNamespace == "" ? "<default>" : _connectionInfo.SiteUrlNamespace
                    };
                }

                return Result<Rest.Interfaces.ISite>.FromSuccessData(ret);
            }

            return result.Transform(x => x.Site);
        }

        #endregion

        #region Sites

        /// <summary>
        /// When the Sites feature is unsupported, the exception is wrapped in a finished task and
        /// no request is made. The selector tolerates a missing Sites element.
        /// </summary>
        public Task<IPagedResult<ISite>> ListSitePageAsync(CancellationToken cancel, IPagingOptions? paging = null)
        {
            if (!ServerConnection.VerifyFeature(Features.Sites, SiteFeatures.QuerySites, out Exception ex))
            {
                return Task.FromResult<IPagedResult<ISite>>(PagedResult<ISite>.FromException(ex));
            }

            var request = new RequestBuilder(RequestTimeoutCategory.Default)
            {
                Method = HttpMethod.Get,
                Endpoint = "/sites"
            };

            return _httpClient.ExecuteRequestAsync<SitesResponse, ISite>(request, paging,
                x => x.Sites?.Site, cancel);
        }

        /// <summary>
        /// Passes ListSitePageAsync to the pager, which repeats it page by page until every page
        /// has been collected into a single array.
        /// </summary>
        public Task<IResult<ISite[]>> ListAllSitePagesAsync(CancellationToken cancel, int pageSize = TableauServerConnectionOptions.DefaultPageSize)
        {
            return Pager.GetAllAsync(pageSize, ListSitePageAsync, cancel);
        }

        /// <summary>
        /// Deletes the site this connection is signed in to, identified by CurrentSite.Id. The
        /// site-scoped builder has no extra endpoint path, so the request targets the site itself.
        /// After this, the session's site may no longer exist.
        /// </summary>
        public Task<IResult> DeleteSiteAsync(CancellationToken cancel)
        {
            if (!ServerConnection.VerifyFeature(Features.Sites, SiteFeatures.DeleteSite, out Exception ex))
            {
                return Task.FromResult(Result.FromException(ex));
            }

            var request = new SiteRequestBuilder(CurrentSite.Id, RequestTimeoutCategory.Default)
            {
                Method = HttpMethod.Delete
            };

            return _httpClient.ExecuteSiteRequestAsync(request, cancel);
        }
        #endregion

        #region Private

        /// <summary>
        /// Signs in again with the stored username and password against the current site's content
        /// URL. A failed sign-in clears the token, so later requests go out without one. The full
        /// response is returned even though the Reauthenticate handler ignores it.
        /// </summary>
        private async Task<IResult<SignInResponse>> RefreshAuthenticationAsync(CancellationToken cancel)
        {
            var signInRequest = new SignInRequest
            {
                Credentials = new SignInRequest.CredentialsType
                {
                    Name = _connectionInfo.Username,
                    Password = _connectionInfo.Password,
                    Site = new SignInRequest.CredentialsType.SiteType { ContentUrl = CurrentSite.ContentUrl }
                }
            };

            var req = new RequestBuilder(RequestTimeoutCategory.Default)
            {
                Method = HttpMethod.Post,
                Endpoint = "/auth/signin",
                Content = signInRequest
            };

            var response = await _httpClient.ExecuteRequestAsync<SignInResponse>(req, cancel).ConfigureAwait(false);
            if (response.Success)
            {
                // The new token replaces the old one for every endpoint that shares this client.
                _httpClient.SetToken(response.Data.Credentials.Token);
            }
            else
            {
                _httpClient.SetToken(null);
            }

            return response;
        }

        #endregion

        #region Properties

        /// <summary>
        /// These properties read through to the parent connection, so server info and feature
        /// checks stay the same as for the whole server connection.
        /// </summary>
        public ServerInfo ServerInfo => ServerConnection.ServerInfo;
        public IServerFeatureSet Features => ServerConnection.Features;
        public TableauServerConnectionOptions ConnectionOptions => _httpClient.Options;
        internal RestApiConnection ServerConnection { get; }
        /// <summary>
        /// The explicit interface member exposes the parent through its interface type, while
        /// internal code keeps the concrete type.
        /// </summary>
        IRestApiConnection IRestApiSiteConnection.ServerConnection => ServerConnection;

        #endregion

        #region Interface Properties

        /// <summary>
        /// Set once in the constructor. Later it supplies the site for DeleteSiteAsync and the
        /// content URL for RefreshAuthenticationAsync.
        /// </summary>
        public Rest.Interfaces.ISite CurrentSite { get; internal set; }
        public IUserInfo CurrentUser { get; internal set; }

        #region Publishing
        public IPublisher Publisher { get; }

        #endregion

        #region Endpoints

        public Seldavex.PowerTools.Server.Rest.Interfaces.Endpoints.IDataSourcesEndpoint DataSources { get; }
        public Seldavex.PowerTools.Server.Rest.Interfaces.Endpoints.IGroupsEndpoint Groups { get; }
        public Seldavex.PowerTools.Server.Rest.Interfaces.Endpoints.IProjectsEndpoint Projects { get; }
        public Seldavex.PowerTools.Server.Rest.Interfaces.Endpoints.ISchedulesEndpoint Schedules { get; }
        public Seldavex.PowerTools.Server.Rest.Interfaces.Endpoints.ITasksEndpoint Tasks { get; }
        public Seldavex.PowerTools.Server.Rest.Interfaces.Endpoints.IUsersEndpoint Users { get; }
        public Seldavex.PowerTools.Server.Rest.Interfaces.Endpoints.IWorkbooksEndpoint Workbooks { get; }
        public Seldavex.PowerTools.Server.Rest.Interfaces.Endpoints.IViewsEndpoint Views { get; }
        public Seldavex.PowerTools.Server.Rest.Interfaces.Endpoints.ILicensingEndpoint Licensing { get; }
        public Seldavex.PowerTools.Server.Rest.Interfaces.Endpoints.ISubscriptionsEndpoint Subscriptions { get; }

        public IContentMigration ContentMigration { get; }

        #endregion
        #endregion

        #region IDisposable Support
        /// <summary>
        /// Makes repeated Dispose calls do nothing after the first one.
        /// </summary>
        private bool disposedValue = false;

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Blocks until sign-out finishes. This runs only on explicit disposal, not
                    // from a finalizer path.
                    SignOutAsync(CancellationToken.None).Wait();
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Nothing is left for a finalizer to do after explicit disposal.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
