/*
 * Obsolete choice between shallow and deep traversal for older method overloads.
 */
using System;

namespace Seldavex.PowerTools.Workbook
{
    [Obsolete("Use methods that don't accept a TraversalStyle.")]
    public enum TraversalStyle
    {
        Shallow,
        Deep
    }
}
