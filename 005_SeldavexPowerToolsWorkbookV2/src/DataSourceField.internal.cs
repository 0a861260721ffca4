/*
 * A field over one or more raw Column entries whose behaviour all comes from DataSourceFieldBase;
 * it adds only FieldType, as a get-only auto-property.
 */
namespace Seldavex.PowerTools.Workbook.V2
{
    using System.Collections.Generic;

    using Seldavex.PowerTools.Workbook.Physical;

    internal class DataSourceField : DataSourceFieldBase
    {
        public DataSourceField(
            IEnumerable<Column> columnFfsXmlSet,
            IDataSource dataSource,
            IFormattedTextStringRenderer renderer)
            : base(columnFfsXmlSet, dataSource, renderer)
        {
        }

        public override FieldType FieldType { get; }
    }
}
