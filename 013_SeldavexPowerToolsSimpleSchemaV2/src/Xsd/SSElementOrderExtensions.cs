using System;
using System.Collections.Generic;
using System.Linq;

namespace Seldavex.PowerTools.SimpleSchemaV2.Xsd
{
    internal static class SSElementOrderExtensions
    {
        /// <summary>
        /// Numbers the elements in sequence from <paramref name="start"/> (right away, not lazily)
        /// and returns them.
        /// </summary>
        public static IEnumerable<SSElement> SetElementOrder(this IEnumerable<SSElement> elements, int start = 0)
        {
            if (elements == null) throw new ArgumentNullException(nameof(elements));

            var list = elements.ToList();
            int order = start;
            foreach (var element in list.ExceptNulls())
                element.Order = order++;
            return list;
        }
    }
}
