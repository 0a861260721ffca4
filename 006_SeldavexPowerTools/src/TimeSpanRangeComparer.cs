using System;
using System.Collections.Generic;

namespace Seldavex.PowerTools
{
    /// <summary>
    /// Compares time span ranges by their bounds.
    /// </summary>
    public class TimeSpanRangeComparer : IComparer<TimeSpanRange>
    {
        private readonly IComparer<TimeSpanRange> _innerComparer;

        /// <summary>
        /// Compares time ranges by their lower and then upper bound.
        /// </summary>
        public static TimeSpanRangeComparer Default { get; } = new(new LowerAndUpperBoundComparer());

        /// <summary>
        /// Compares time ranges by lower bounds.
        /// </summary>
        public static TimeSpanRangeComparer LowerBound { get; } = new(new LowerBoundComparer());

        /// <summary>
        /// Compares time ranges by upper bounds.
        /// </summary>
        public static TimeSpanRangeComparer UpperBound { get; } = new(new UpperBoundComparer());

        /// <summary>
        /// All work is passed to the chosen strategy. The three static instances are the only way
        /// to get one, because the constructor is private.
        /// </summary>
        public int Compare(TimeSpanRange x, TimeSpanRange y)
        {
            return _innerComparer.Compare(x, y);
        }

        private TimeSpanRangeComparer(IComparer<TimeSpanRange> innerComparer)
        {
            if (innerComparer == null)
            {
                throw new ArgumentNullException("innerComparer");
            }

            _innerComparer = innerComparer;
        }

        private class LowerAndUpperBoundComparer : IComparer<TimeSpanRange>
        {
            /// <summary>
            /// This orders ranges by lower bound first, and by upper bound only when the lower
            /// bounds are equal. For example, [1,5] comes before [1,7], which comes before [2,3].
            /// </summary>
            public int Compare(TimeSpanRange x, TimeSpanRange y)
            {
                // Start by comparing lower bounds
                if (x.LowerBound > y.LowerBound)
                {
                    return 1;
                }
                else if (x.LowerBound < y.LowerBound)
                {
                    return -1;
                }

                // If the lower bound is equal, then compare upper bounds
                if (x.UpperBound > y.UpperBound)
                {
                    return 1;
                }
                else if (x.UpperBound < y.UpperBound)
                {
                    return -1;
                }
                
                // Both comparisons are equal
                return 0;
            }
        }

        private class LowerBoundComparer : IComparer<TimeSpanRange>
        {
            /// <summary>
            /// Ranges with the same lower bound compare as equal, whatever their upper bounds are.
            /// </summary>
            public int Compare(TimeSpanRange x, TimeSpanRange y)
            {
                if (x.LowerBound > y.LowerBound)
                {
                    return 1;
                }
                else if (x.LowerBound < y.LowerBound)
                {
                    return -1;
                }

                return 0;
            }
        }

        private class UpperBoundComparer : IComparer<TimeSpanRange>
        {
            /// <summary>
            /// Ranges with the same upper bound compare as equal, whatever their lower bounds are.
            /// </summary>
            public int Compare(TimeSpanRange x, TimeSpanRange y)
            {
                if (x.UpperBound > y.UpperBound)
                {
                    return 1;
                }
                else if (x.UpperBound < y.UpperBound)
                {
                    return -1;
                }

                return 0;
            }
        }
    }
}
