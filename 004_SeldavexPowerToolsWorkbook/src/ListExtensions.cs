/*
 * Rewrites each column reference in a list in place, through a caller-supplied replacer.
 */
using System;
using System.Collections.Generic;

namespace Seldavex.PowerTools.Workbook
{
    internal static class ListExtensions
    {
        public static void ReplaceColumnReference(this IList<ColumnReferenceString> list, Func<ColumnReferenceString, ColumnReferenceString> replacer)
        {
            if (replacer == null)
                throw new ArgumentNullException(nameof(replacer));

            if (list == null)
                return;

            // Unwraps the read-only wrapper so the indexer set below reaches the underlying list
            // instead of throwing NotSupportedException.
            if (list is ReadOnlyInternalMutableCollection<ColumnReferenceString> internalMutable)
                list = internalMutable.MutableCollection;

            for (var i = 0; i < list.Count; i++)
            {
                // Each slot takes the replacer's result, including null.
                list[i] = replacer(list[i]);
            }
        }
    }
}
