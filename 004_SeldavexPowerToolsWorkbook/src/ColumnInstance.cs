/*
 * Wraps the physical column-instance elements for one instance in a data source, taking the name,
 * derivation and column reference from the first element. Id joins the data source name with the
 * instance name, and ColumnId joins it with the underlying column name, both with surrounding
 * square brackets removed. When no column is passed, it is looked up among the data source's known
 * columns by ColumnId's column name.
 */
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook
{
    internal sealed class ColumnInstance
    {
        internal ColumnInstance(IEnumerable<Physical.ColumnInstance> ffsXmlSet, DataSource dataSource, ColumnBase column)
        {
            Guard.AgainstNullOrEmpty(ffsXmlSet, nameof(ffsXmlSet));

            FfsXmlSet = ffsXmlSet;
            DataSource = Guard.AgainstNull(dataSource, nameof(dataSource));

            var firstInstance = FfsXmlSet.First();
            Name = firstInstance.Name.DefaultNonEmptyValue().UnwrapSquareBrackets();
            Id = new ColumnReferenceString(dataSource.Name, Name);
            ColumnId = new ColumnReferenceString(dataSource.Name, firstInstance.Column.DefaultNonEmptyValue().UnwrapSquareBrackets());

            if (column == null)
            {
                column = dataSource.KnownColumns.FindByName(ColumnId.ColumnName);
            }

            Column = column;
        }

        public ColumnReferenceString Id { get; }

        public string Name { get; }

        public string Derivation => FfsXmlSet.First().Derivation.DefaultNonEmptyValue();

        public ColumnReferenceString ColumnId { get; }

        public ColumnBase Column { get; }

        public DataSource DataSource { get; }

        internal IEnumerable<Physical.ColumnInstance> FfsXmlSet { get; }

        public override string ToString()
        {
            return Id.ToString();
        }
    }
}
