using System.Collections.Generic;
using Physical = Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.V2
{
    internal interface IWorksheetFieldInstanceFactory
    {
        IWorksheetFieldInstance Create(IEnumerable<Physical.ColumnInstance> columnInstanceFfsXmlSet, IWorksheetDataSource dataSource, IDataSourceFieldFactory dataSourceFieldFactory, IFormattedTextStringRenderer renderer, bool isGenerated);

        IWorksheetFieldInstance Create(string columnName, string columnCaption, IWorksheetDataSource dataSource, IDataSourceFieldFactory dataSourceFieldFactory, IFormattedTextStringRenderer renderer, bool isGenerated);
    }
}
