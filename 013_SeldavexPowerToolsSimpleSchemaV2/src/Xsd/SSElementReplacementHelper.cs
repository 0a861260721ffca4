using System;
using System.Collections.Generic;
using System.Linq;

namespace Seldavex.PowerTools.SimpleSchemaV2.Xsd
{
    internal static class SSElementReplacementHelper
    {
        /// <summary>
        /// One pass over <paramref name="elements"/> and their descendants: each element for which
        /// <paramref name="replacement"/> returns a sequence is replaced by that sequence in place
        /// (null keeps it). Inserted elements are not visited again in the same pass.
        /// Returns true when anything was replaced.
        /// </summary>
        public static bool ReplaceElements(IList<SSElement> elements, Func<SSElement, IEnumerable<SSElement>> replacement)
        {
            if (elements == null) throw new ArgumentNullException(nameof(elements));
            if (replacement == null) throw new ArgumentNullException(nameof(replacement));

            bool changed = false;
            int index = 0;
            while (index < elements.Count)
            {
                var element = elements[index];
                var replacements = element != null ? replacement(element) : null;
                if (replacements == null)
                {
                    if (element != null)
                        changed |= ReplaceElements(element.Elements, replacement);
                    index++;
                    continue;
                }

                var newElements = replacements.ToList();
                elements.RemoveAt(index);
                foreach (var newElement in newElements)
                    elements.Insert(index++, newElement);
                changed = true;
            }

            return changed;
        }
    }
}
