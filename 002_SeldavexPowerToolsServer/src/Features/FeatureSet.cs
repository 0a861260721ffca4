/*
 * A mutable set of enum-like feature values that answers membership, add and remove.
 */
using System;
using System.Collections.Generic;

namespace Seldavex.PowerTools.Server.Features
{
    public class FeatureSet<TFeature> : IFeatureSet<TFeature>
        where TFeature : struct, IComparable, IConvertible, IFormattable
    {
        /// <summary>
        /// Subclasses can read and change this set directly.
        /// </summary>
        protected readonly HashSet<TFeature> Features;

        public FeatureSet(IEnumerable<TFeature> features)
        {
            if (features == null)
            {
                throw new ArgumentNullException(nameof(features));
            }

            // The input is copied into a new set, so duplicates collapse and later changes to the
            // source do not reach this set.
            Features = new HashSet<TFeature>(features);
        }

        public bool HasFeature(TFeature feature)

            => Features.Contains(feature);

        public bool RemoveFeature(TFeature feature)

            => Features.Remove(feature);

        /// <summary>
        /// Adding a feature that is already present changes nothing.
        /// </summary>
        public void AddFeature(TFeature feature)

            => Features.Add(feature);
    }
}
