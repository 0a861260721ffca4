/*
 * Data source field whose FieldType is Bin; all other behavior is inherited from
 * DataSourceFieldBase.
 */
using System.Collections.Generic;

using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.V2.InternalObjectModel;

internal class BinField : DataSourceFieldBase
{
    public override FieldType FieldType => FieldType.Bin;

    public BinField(IEnumerable<Physical.Column> columnFfsXmlSet, IDataSource dataSource, IFormattedTextStringRenderer renderer)
        : base(columnFfsXmlSet, dataSource, renderer)
    {
    }
}
