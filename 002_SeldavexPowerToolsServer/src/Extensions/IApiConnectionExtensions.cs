using System;
using Seldavex.PowerTools.Server.Features;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Extensions
{
    internal static class IApiConnectionExtensions
    {
        /// <summary>
        /// For internal use only. Verifies that the current server and API versions are available to support a given feature
        /// </summary>
        /// <param name="result">Gets set to <see langword="null"/> when the specified feature is available; otherwise gets set with the error information</param>
        internal static bool VerifyFeature<TFeature>(this IApiConnection connection, IFeatureSet<TFeature> features, TFeature expected, out Exception result)
            where TFeature : struct, IConvertible, IFormattable, IComparable
        {
            if (features == null) throw new ArgumentNullException("features"); // Something wrong with the caller

            result = null;

            // When the feature is present, result stays null and ServerInfo is never read.
            if (features.HasFeature(expected))
            {
                return true;
            }

            // Boxed as Enum so the DisplayName extension can be called on it.
            var feature = (Enum)Enum.ToObject(typeof(TFeature), expected);
            // Building the message reads connection.ServerInfo, so a null ServerInfo throws here
            // instead of returning false.
            result = new NotSupportedException(string.Join(Environment.NewLine,
                $"The requested operation is not available for the current version:",
                $"Operation: {feature.DisplayName()}",
                $"Current REST API version: {connection.ServerInfo.RestApiVersion} (Seldavex Server {connection.ServerInfo.ServerVersion})"));
            return false;
        }

        /// <summary>
        /// For internal use only. Verifies that the current server and API versions are available to support a given feature
        /// </summary>
        /// <param name="result">Gets set to <see langword="null"/> when the specified feature is available; otherwise gets set with a failed result holding the error information</param>
        internal static bool VerifyFeature<TFeature, TResponseType>(this IApiConnection connection, IFeatureSet<TFeature> features, TFeature feature, out IResult<TResponseType> result)
            where TFeature : struct, IConvertible, IFormattable, IComparable
        {
            result = null;

            if (!connection.VerifyFeature(features, feature, out Exception error))
            {
                result = Result<TResponseType>.FromException(error);
                return false;
            }

            return true;
        }
    }
}
