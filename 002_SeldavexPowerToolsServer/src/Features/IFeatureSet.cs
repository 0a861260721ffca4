using System;

namespace Seldavex.PowerTools.Server.Features
{
    /// <summary>
    /// Defines public members for IFeatureSet implementations.
    /// </summary>
    public interface IFeatureSet<TFeature> where TFeature : struct, IConvertible, IFormattable, IComparable
    {
        /// <summary>
        /// Determines whether a feature is currently supported
        /// </summary>
        /// <param name="feature"></param>
        bool HasFeature(TFeature feature);

        /// <summary>
        /// Removes the ability to use a feature from this instance
        /// </summary>
        /// <param name="feature">The feature to remove</param>
        /// <returns>Whether or not the feature was originally in the set</returns>
        bool RemoveFeature(TFeature feature);

        /// <summary>
        /// Adds a feature to the existing features supported by this instance
        /// </summary>
        /// <param name="feature"></param>
        void AddFeature(TFeature feature);
    }
}
