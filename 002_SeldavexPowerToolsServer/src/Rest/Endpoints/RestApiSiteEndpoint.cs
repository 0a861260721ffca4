/*
 * Adds a site connection to the server-level endpoint base, so that endpoints scoped to one site
 * can reach the current site and user alongside the server connection and HTTP client.
 */
using System;
using Seldavex.PowerTools.Server.Rest.Interfaces;

namespace Seldavex.PowerTools.Server.Rest.Endpoints
{
    /// <summary>
    /// The base class for all endpoints that operate within a specific site
    /// </summary>
    internal abstract class RestApiSiteEndpoint : RestApiEndpoint
    {
        #region - Internal fields -

        internal readonly IRestApiSiteConnection SiteConnection;

        #endregion

        #region - Internal properties -

        /// <summary>
        /// These are read through the site connection on each access, so they follow whichever site
        /// and user it holds at that moment.
        /// </summary>
        internal ISite CurrentSite => SiteConnection.CurrentSite;
        internal IUserInfo CurrentUser => SiteConnection.CurrentUser;

        #endregion

        #region - Ctors -

        internal RestApiSiteEndpoint(IRestApiConnection serverConnection, IRestApiSiteConnection siteConnection, IRestHttpClient httpClient)
            : base(serverConnection, httpClient)
        {
            SiteConnection = siteConnection ?? throw new ArgumentNullException(nameof(siteConnection));
        }

        #endregion
    }
}
