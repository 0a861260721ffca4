/*
 * Treats two objects as equal when their ToString() texts are equal. Two nulls are equal, and a
 * null object hashes to 0.
 */
using System;
using System.Collections.Generic;

namespace Seldavex.PowerTools.Workbook
{
    internal class ToStringComparer<T> : IEqualityComparer<T> where T : class
    {
        public static readonly ToStringComparer<T> Instance = new();

        public bool Equals(T? x, T? y)
        {
            return x?.ToString() == y?.ToString();
        }

        public int GetHashCode(T obj)
        {
            if (obj is null)
            {
                return 0;
            }

            // Uses an ordinal hash of the same text that Equals compares, so equal objects always
            // hash the same.
            return obj.ToString()?.GetHashCode(StringComparison.Ordinal) ?? 0;
        }
    }
}
