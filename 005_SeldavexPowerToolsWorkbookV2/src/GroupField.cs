/*
 * Marks a data source field as a group field. Everything else comes from DataSourceFieldBase,
 * which gets the column elements, data source and renderer passed through unchanged.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.V2
{
    internal class GroupField : DataSourceFieldBase
    {
        public override FieldType FieldType { get; } = FieldType.Group;

        public GroupField(
            IEnumerable<Physical.Column> columnFfsXmlSet,
            IDataSource dataSource,
            IFormattedTextStringRenderer renderer)
                : base(columnFfsXmlSet, dataSource, renderer) { }
    }
}
