using System;
using System.Collections.Generic;

namespace Seldavex.PowerTools.Workbook
{
    /// <summary>
    /// Equality comparer that uses structural equality to
    /// compare mark tooltips in a style-rule-agnostic fashion.
    /// </summary>
    public class MarkTooltipComparer : IEqualityComparer<MarkTooltip>
    {
        /// <summary>
        /// Singleton accessor for tooltip comparer.
        /// </summary>
        public static MarkTooltipComparer Instance = new MarkTooltipComparer();

        /// <summary>
        /// Determines whether two tooltips have the same structure.
        /// </summary>
        /// <param name="x">First tooltip to examine.</param>
        /// <param name="y">Second tooltip to examine.</param>
        /// <returns>True if the tooltips have the same structure, otherwise false.</returns>
        public bool Equals(MarkTooltip x, MarkTooltip y)
        {
            // This also covers both arguments being null.
            if (ReferenceEquals(x, y))
            {
                return true;
            }

            if (x == null || y == null)
            {
                return false;
            }

            // Text is compared with the formatted-text comparer instead of by reference, so two
            // tooltips built separately with matching structure are equal.
            return x.IncludeCommandButtons == y.IncludeCommandButtons
                && FormattedTextComparer.Instance.Equals(x.Content, y.Content);
        }

        /// <summary>
        /// Returns the hash code for the specified tooltip.
        /// </summary>
        /// <param name="obj">Tooltip to hash.</param>
        /// <returns>Hash value for the tooltip.</returns>
        public int GetHashCode(MarkTooltip obj)
        {
            if (obj == null)
            {
                return 0;
            }

            // The hash uses the same two parts as Equals, so equal tooltips always hash the same.
            return obj.IncludeCommandButtons.GetHashCode() ^ FormattedTextComparer.Instance.GetHashCode(obj.Content);
        }
    }
}
