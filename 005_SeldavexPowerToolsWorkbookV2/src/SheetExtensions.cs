/*
 * Finds a named data source in the sheet's parent workbook, returning null when that workbook or
 * its data sources are missing.
 */
using Physical = Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.V2
{
    public static class SheetExtensions
    {
        public static IDataSource DataSourceByName(this ISheet sheet, string name)
        {
            Guard.AgainstNull(sheet, nameof(sheet));
            return sheet.ParentWorkbookFile?.DataSources?.ByName(name);
        }
    }
}
