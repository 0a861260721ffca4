using System;

using Seldavex.PowerTools.Server.Extensions;
using Seldavex.PowerTools.Server.Features;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.WgServer.Interfaces;

namespace Seldavex.PowerTools.Server.WgServer.Endpoints
{
    /// <summary>
    /// A base class for all API endpoints that are scoped to a site.
    /// </summary>
    internal abstract class WgServerApiSiteEndpoint
    {
        
        /// <summary>
        /// A reference to the site connection (the site context) this endpoint is in
        /// </summary>
        protected readonly IWgServerApiSiteConnection SiteConnection;

        /// <summary>
        /// Provides access to the server info for the server this endpoint is connected to
        /// </summary>
        protected ServerInfo ServerInfo => SiteConnection.ServerInfo;

        /// <summary>
        /// Provides access to the server/api features 
        /// </summary>
        protected IServerFeatureSet Features => SiteConnection.Features;
        
        /// <summary>
        /// A reference to the API connection (the server context) this endpoint is connected to
        /// </summary>
        protected IWgServerApiConnection ServerConnection => SiteConnection.ServerConnection;

        /// <summary>
        /// Login details come from the site connection on every access, never stored in the
        /// endpoint.
        /// </summary>
        protected IAuthInfo AuthInfo => SiteConnection.AuthInfo;

        /// <summary>
        /// A reference to the HTTP client used to communicate with the server
        /// </summary>
        protected readonly IWgServerHttpClient HttpClient;

        /// <summary>
        /// Both dependencies are required; failing here keeps every derived accessor from hitting a
        /// null later.
        /// </summary>
        internal WgServerApiSiteEndpoint(IWgServerApiSiteConnection siteConnection, IWgServerHttpClient httpClient) {
            SiteConnection = siteConnection ?? throw new ArgumentNullException(nameof(siteConnection));
            HttpClient = httpClient ?? throw new ArgumentNullException(nameof(httpClient));
        }
        
        /// <summary>
        /// Resolves the feature group from this site's feature set via the selector, then defers
        /// the check to the server connection, so site and server share one verification rule. A
        /// false return comes with the exception to report instead of calling the operation.
        /// </summary>
        internal bool VerifyFeature<TFeature>(Func<IServerFeatureSet, IFeatureSet<TFeature>> features, TFeature feature, out Exception exception) 
            where TFeature : struct, IComparable, IConvertible, IFormattable => ServerConnection.VerifyFeature(features(this.Features), feature, out exception);

        /// <summary>
        /// Same check, but failure is handed back as a typed result for callers that return IResult
        /// rather than throw.
        /// </summary>
        internal bool VerifyFeature<TFeature, TResponseType>(Func<IServerFeatureSet, IFeatureSet<TFeature>> features, TFeature feature, out IResult<TResponseType> result)
            where TFeature : struct, IComparable, IConvertible, IFormattable => ServerConnection.VerifyFeature(features(this.Features), feature, out result);
    }
}
