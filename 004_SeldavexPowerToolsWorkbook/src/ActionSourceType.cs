/*
 * Lists where an action draws its source, a data source or a sheet.
 */
using static Seldavex.PowerTools.Workbook.Physical.Workbook;

namespace Seldavex.PowerTools.Workbook
{
    public enum ActionSourceType
    {
        DataSource,
        Sheet
    }
}
