/*
 * Builds a WorksheetDataSource from a worksheet, its raw data-source records and the shared
 * workbook services. WorksheetDataSourceCollection calls it for each ByName hit and each
 * enumerated name group, and gets a new object every time.
 */
using System.Collections.Generic;
using static Seldavex.PowerTools.Workbook.Physical.Workbook.WorksheetsLocalType;
using static Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources;

namespace Seldavex.PowerTools.Workbook.V2
{
    internal class WorksheetDataSourceFactory : IWorksheetDataSourceFactory
    {
        public IWorksheetDataSource Create(IWorksheet worksheet, IEnumerable<DataSourceLocalType> dataSourceFfsXmlSet, IDataSourceCollection workbookDataSources, IDataSourceFieldFactory dataSourceFieldFactory, IFormattedTextStringRenderer renderer)
        {
            return new WorksheetDataSource(worksheet, dataSourceFfsXmlSet, workbookDataSources, dataSourceFieldFactory, renderer);
        }
    }
}
