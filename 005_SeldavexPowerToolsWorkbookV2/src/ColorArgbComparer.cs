using System.Collections.Generic;
using System.Drawing;

namespace Seldavex.PowerTools.Workbook.V2
{
    /// <summary>
    /// Compares two colors by their ARGB value
    /// </summary>
    /// <remarks>
    /// http://msdn.microsoft.com/en-us/library/system.drawing.colortranslator.toargb.aspx
    /// </remarks>
    internal class ColorArgbComparer : IEqualityComparer<Color>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ColorArgbComparer"/> class.
        /// </summary>
        private ColorArgbComparer()
        {
        }

        /// <summary>
        /// Determines whether the specified objects are equal.
        /// </summary>
        /// <param name="x">The first object to compare.</param>
        /// <param name="y">The second object to compare.</param>
        /// <returns>true if the specified objects are equal; otherwise, false.
        /// </returns>
        public bool Equals(Color x, Color y)
        {
            // Colours are equal when their packed ARGB values match, so a named colour and an
            // unnamed one with the same components compare equal, unlike Color's own equality.
            return x.ToArgb() == y.ToArgb();
        }

        /// <summary>
        /// Returns a hash code for the specified object.
        /// </summary>
        /// <param name="obj">The color for which a hash code is to be returned.</param>
        /// <returns>A hash code for the specified object.</returns>
        public int GetHashCode(Color obj)
        {
            // Hashes the same ARGB value that Equals compares, so colours that are equal always
            // share a hash code in sets and dictionaries.
            return obj.ToArgb().GetHashCode();
        }

        /// <summary>
        /// Gets the default comparer instance.
        /// </summary>
        /// <value>
        /// The default comparer that checks colors for equal ARGB values.
        /// </value>
        public static readonly ColorArgbComparer Default = new ColorArgbComparer();
    }
}
