/*
 * Chooses the column wrapper class for a group of physical column elements by testing type
 * predicates in a fixed order: number-of-records, calculated, group, then bin, falling back to a
 * plain Column. The first predicate that matches wins, so moving a check changes the type given to
 * a set that satisfies two predicates. Group elements are always wrapped as a Set.
 */
using Seldavex.PowerTools.Workbook.Physical;
using System.Collections.Generic;

namespace Seldavex.PowerTools.Workbook
{
    internal static class ColumnFactory
    {
        public static ColumnBase Create(IEnumerable<Physical.Column> ffsXmlSet, DataSource ds, bool isDependencyColumn = false)
        {
            Guard.AgainstNullOrEmpty(ffsXmlSet, nameof(ffsXmlSet));
            Guard.AgainstNull(ds, nameof(ds));

            if (NumberOfRecordsField.IsNumberOfRecordsField(ffsXmlSet))
            {
                return new NumberOfRecordsField(ffsXmlSet, ds, isDependencyColumn);
            }
            else if (CalculatedField.IsCalculatedField(ffsXmlSet))
            {
                return new CalculatedField(ffsXmlSet, ds, isDependencyColumn);
            }
            else if (GroupField.IsGroupField(ffsXmlSet))
            {
                return new GroupField(ffsXmlSet, ds, isDependencyColumn);
            }
            else if (BinField.IsBinField(ffsXmlSet))
            {
                return new BinField(ffsXmlSet, ds, isDependencyColumn);
            }

            return new Column(ffsXmlSet, ds, isDependencyColumn);
        }

        public static ColumnBase Create(IEnumerable<Group> ffsXmlSet, DataSource ds)
        {
            Guard.AgainstNullOrEmpty(ffsXmlSet, nameof(ffsXmlSet));
            Guard.AgainstNull(ds, nameof(ds));

            return new Set(ffsXmlSet, ds);
        }
    }
}
