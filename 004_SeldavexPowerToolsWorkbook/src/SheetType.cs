/*
 * The three kinds of sheet; Worksheet is the zero default.
 */
namespace Seldavex.PowerTools.Workbook
{
    public enum SheetType
    {
        Worksheet,
        Dashboard,
        Storyboard
    }
}
