/*
 * Gives ISortOptionsElement one view over its four sort lists: Sort merges them into a single
 * list, while AddSort and RemoveSort send one ISort to the list matching its runtime type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook
{
    public static class SortOptionsElementExtensions
    {
        public static IReadOnlyList<ISort> Sort(this ISortOptionsElement sortOptionsElement)
        {
            // Order is alphabetic, manual, natural, then computed, not document order. Union drops
            // items equal under default equality, and ToList returns a new list, so changing it
            // leaves the element untouched.
            return sortOptionsElement.AlphabeticSort.Cast<ISort>().Union(sortOptionsElement.ManualSort).Union(sortOptionsElement.NaturalSort).Union(sortOptionsElement.ComputedSort).ToList();
        }

        public static void AddSort(this ISortOptionsElement sortOptionsElement, ISort sort)
        {
            // Checked first because null matches no type pattern and would otherwise fall to the
            // default branch.
            Guard.AgainstNull(sort, nameof(sort));

            switch (sort)
            {
                case AlphabeticSort alphabeticSort:
                    sortOptionsElement.AlphabeticSort.Add(alphabeticSort);
                    break;
                case ManualSort manualSort:
                    sortOptionsElement.ManualSort.Add(manualSort);
                    break;
                case NaturalSort naturalSort:
                    sortOptionsElement.NaturalSort.Add(naturalSort);
                    break;
                case ComputedSort computedSort:
                    sortOptionsElement.ComputedSort.Add(computedSort);
                    break;
                default:
                    // Any other ISort implementation is rejected; a new sort type needs a case
                    // here and in RemoveSort.
                    throw new ArgumentException("Unknown sort type detected");
            }
        }

        public static bool RemoveSort(this ISortOptionsElement sortOptionsElement, ISort sort)
        {
            Guard.AgainstNull(sort, nameof(sort));

            switch (sort)
            {
                case AlphabeticSort alphabeticSort:
                    // Each branch returns the list's Remove result, which is false when the sort
                    // is not in that list.
                    return sortOptionsElement.AlphabeticSort.Remove(alphabeticSort);
                case ManualSort manualSort:
                    return sortOptionsElement.ManualSort.Remove(manualSort);
                case NaturalSort naturalSort:
                    return sortOptionsElement.NaturalSort.Remove(naturalSort);
                case ComputedSort computedSort:
                    return sortOptionsElement.ComputedSort.Remove(computedSort);
                default:
                    throw new ArgumentException("Unknown sort type detected");
            }
        }
    }
}
