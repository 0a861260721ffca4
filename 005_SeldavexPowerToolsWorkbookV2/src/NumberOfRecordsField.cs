/*
 * A CalculatedField that reports the number-of-records field type. Its column elements, data
 * source and renderer are passed unchanged to the base constructor, which does the rest.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.V2
{
    internal class NumberOfRecordsField : CalculatedField
    {
        public override FieldType FieldType { get; } = FieldType.NumberOfRecords;

        public NumberOfRecordsField(
            IEnumerable<Physical.Column> columnFfsXmlSet,
            IDataSource dataSource,
            IFormattedTextStringRenderer renderer)
                : base(columnFfsXmlSet, dataSource, renderer) { }
    }
}
