/*
 * Compares physical columns by name using ordinal, case-sensitive matching, and offers one shared
 * instance through Default because the constructor is private.
 */
using System;
using System.Collections.Generic;

using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.V2
{
    internal class PhysicalColumnNameEqualityComparer : IEqualityComparer<Physical.Column>
    {
        private PhysicalColumnNameEqualityComparer()
        {
        }

        public bool Equals(Physical.Column x, Physical.Column y)
        {
            // The same reference, including two nulls, matches before either name is read.
            if (ReferenceEquals(x, y)) return true;
            var n = x.Name.DefaultNonEmptyValue();
            var nr = y.Name.DefaultNonEmptyValue();
            return string.Equals(n, nr, StringComparison.Ordinal);
        }

        public int GetHashCode(Physical.Column obj)
        {
            if (obj == null) return 0;
            var name = obj.Name;
            return name == null ? 0 : name.GetHashCode();
        }

        public static readonly PhysicalColumnNameEqualityComparer Default = new PhysicalColumnNameEqualityComparer();
    }
}
