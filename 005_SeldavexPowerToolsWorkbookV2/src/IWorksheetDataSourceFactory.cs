using System.Collections.Generic;
using static Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources;

namespace Seldavex.PowerTools.Workbook.V2
{
    internal interface IWorksheetDataSourceFactory
    {
        IWorksheetDataSource Create(IWorksheet worksheet, IEnumerable<DataSourceLocalType> dataSourceFfsXmlSet, IDataSourceCollection workbookDataSources, IDataSourceFieldFactory dataSourceFieldFactory, IFormattedTextStringRenderer renderer);
    }
}
