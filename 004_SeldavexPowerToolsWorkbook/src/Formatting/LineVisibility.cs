/*
 * Off or on, stored as lowercase words; Off is zero.
 */
namespace Seldavex.PowerTools.Workbook.Formatting
{
    public enum LineVisibility
    {
        [SeldavexValue("off")]
        Off,
        [SeldavexValue("on")]
        On
    }
}
