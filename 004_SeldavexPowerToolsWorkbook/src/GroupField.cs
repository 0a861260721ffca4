/*
 * Wraps the XML of a column whose calculations sort another column's values into bins. Each time
 * the XML is set or replaced, OnColumnXmlReplaced checks that it is still a group field and stores
 * a deferred query over its calculation elements. GroupedColumnId reads the grouped column's name
 * from the first calculation, ChangeGroupedColumn writes a new name into every calculation, and
 * GroupedColumn resolves that id in the same data source.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook
{
    public sealed class GroupField : Column
    {
        private IEnumerable<Physical.Column.CalculationLocalType> _calcsXml;

        public override ColumnType ColumnType { get; } = PowerTools.Workbook.ColumnType.GroupField;

        internal GroupField(IEnumerable<Physical.Column> ffsXmlSet, DataSource ds, bool isDependencyColumn)
            : base(ffsXmlSet, ds, isDependencyColumn)
        {
            // Runs the check at construction, so XML that is not a group field throws here.
            OnColumnXmlReplaced();
        }

        protected override void OnColumnXmlReplaced() {
            if (!IsGroupField(FfsXmlSet))
                throw new InvalidOperationException("Column is not a group field.");

            // The query is deferred, so it reflects the current calculation elements each time it
            // is enumerated.
            _calcsXml = FfsXmlSet.SelectMany(xCol => xCol.Calculation);
        }
		
		public ColumnBase GroupedColumn => DataSource.FindColumn(GroupedColumnId);

        internal ColumnReferenceString GroupedColumnId {
            get {
                // First() throws if there is no calculation.
                string columnName = _calcsXml.First().Column.DefaultNonEmptyValue().UnwrapSquareBrackets();
                return new ColumnReferenceString(DataSource.Name, columnName, false);
            }
        }

        /// <summary>
        /// Returns all values enumerated in this Group
        /// </summary>
        public IEnumerable<string> GetGroupedValues() {
            // Gathers values from every bin of every calculation, removing repeated strings.
            return _calcsXml
                .SelectMany(c => c.Bin)
                .SelectMany(b => b.Value)
                .Select(v => v.TypedValue)
                .Distinct();
        }

        internal static bool IsGroupField(IEnumerable<Physical.Column> ffsXmlSet) {
            Guard.AgainstNullOrEmpty(ffsXmlSet, nameof(ffsXmlSet));

            return ffsXmlSet.Any(xCol => xCol.IsGroupField());
        }

        internal void ChangeGroupedColumn(string newColumnName) {
            Guard.AgainstNullOrEmpty(newColumnName, nameof(newColumnName));

            // Every calculation receives the same bracket-wrapped name, keeping the calculations
            // consistent with one another.
            var wrappedName = newColumnName.WrapWithSquareBrackets();

            foreach (var calc in _calcsXml) {
                calc.Column.SetAllOrCreateSingle(wrappedName);
            }
        }
    }
}
