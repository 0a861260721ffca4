/*
 * Equates column references by data source and column name alone, ignoring quoting, suffix and the
 * caption flag.
 */
using System;
using System.Collections.Generic;

namespace Seldavex.PowerTools.Workbook
{
    public sealed class ColumnReferenceNameComparer : IEqualityComparer<ColumnReferenceString>
    {
        public static ColumnReferenceNameComparer Instance = new ColumnReferenceNameComparer();

        /// <summary>
        /// Both names are compared with string ==, which is ordinal and case-sensitive.
        /// </summary>
        public bool Equals(ColumnReferenceString x, ColumnReferenceString y) => x.DataSourceName == y.DataSourceName && x.ColumnName == y.ColumnName;

        /// <summary>
        /// XOR means swapping the two names gives the same hash, which stays consistent because
        /// Equals still tells them apart.
        /// </summary>
        public int GetHashCode(ColumnReferenceString obj) => obj.DataSourceName.GetHashCode(StringComparison.Ordinal)
                                                             ^ obj.ColumnName.GetHashCode(StringComparison.Ordinal);
    }
}
