using System.Collections.Generic;
using static Seldavex.PowerTools.Workbook.Physical.Workbook;
using static Seldavex.PowerTools.Workbook.Physical.Workbook.DashboardsLocalType;
using static Seldavex.PowerTools.Workbook.Physical.Workbook.WindowsLocalType;
using static Seldavex.PowerTools.Workbook.Physical.Workbook.WorksheetsLocalType;

namespace Seldavex.PowerTools.Workbook.V2
{
    internal interface ISheetFactory
    {
        bool IsSheet(IEnumerable<WindowLocalType> windowFfsXmlSet);

        ISheet Create(
            IWorkbookFile workbook,
            IEnumerable<WindowLocalType> windowFfsXmlSet,
            IDataSourceFieldFactory dataSourceFieldFactory,
            IFormattedTextStringRenderer renderer,
            IDashboardZoneFactory zoneFactory);

        IWorksheet Create(
            IWorkbookFile workbook,
            IEnumerable<WorksheetLocalType> worksheetFfsXmlSet,
            IDataSourceFieldFactory dataSourceFieldFactory,
            IFormattedTextStringRenderer renderer);

        ISheet Create(
            IWorkbookFile workbook,
            IEnumerable<DashboardLocalType> dashboardFfsXmlSet,
            IDashboardZoneFactory zoneFactory);
    }
}
