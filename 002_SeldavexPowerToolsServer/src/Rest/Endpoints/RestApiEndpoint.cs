/*
 * Gives endpoint subclasses a server connection and an HTTP client, and exposes the connection's
 * server info and feature set. The constructor rejects null for either. Feature checks take a
 * selector that picks one feature set from the connection's features. They then hand that set and
 * the wanted feature to the connection, which decides the outcome.
 */
using System;
using Seldavex.PowerTools.Server.Extensions;
using Seldavex.PowerTools.Server.Features;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Rest.Interfaces;

namespace Seldavex.PowerTools.Server.Rest.Endpoints
{
    /// <summary>
    /// Base class for endpoints that interacts with the Seldavex Server
    /// </summary>
    internal abstract class RestApiEndpoint
    {
        #region - Internal fields -

        internal readonly IRestApiConnection ServerConnection;
        internal readonly IRestHttpClient HttpClient;

        #endregion

        #region - Internal properties -

        internal ServerInfo ServerInfo => ServerConnection.ServerInfo;
        internal IServerFeatureSet Features => ServerConnection.Features;

        #endregion

        #region - Ctors -

        internal RestApiEndpoint(IRestApiConnection serverConnection, IRestHttpClient httpClient)
        {
            // A null argument fails here at construction, so members can use both fields without
            // checking for null.
            ServerConnection = serverConnection ?? throw new ArgumentNullException(nameof(serverConnection));
            HttpClient = httpClient ?? throw new ArgumentNullException(nameof(httpClient));
        }

        #endregion

        #region - Internal methods -

        /// <summary>
        /// The selector runs against Features on every call, so each check sees what the connection
        /// currently reports; the bool and the exception come straight from the connection.
        /// </summary>
        internal bool VerifyFeature<TFeature>(Func<IServerFeatureSet, IFeatureSet<TFeature>> features, TFeature feature, out Exception exception)
            where TFeature : struct, IComparable, IConvertible, IFormattable =>
            ServerConnection.VerifyFeature(features(Features), feature, out exception);

        /// <summary>
        /// Same check, but a failure comes back as an IResult of the caller's response type rather
        /// than an exception.
        /// </summary>
        internal bool VerifyFeature<TFeature, TResponseType>(Func<IServerFeatureSet, IFeatureSet<TFeature>> features, TFeature feature, out IResult<TResponseType> result)
            where TFeature : struct, IComparable, IConvertible, IFormattable =>
            ServerConnection.VerifyFeature(features(Features), feature, out result);

        #endregion
    }
}
