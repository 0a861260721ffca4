/*
 * Line patterns stored as lowercase words; None is the zero default.
 */
namespace Seldavex.PowerTools.Workbook.Formatting
{
    public enum LineStyle
    {
        [SeldavexValue("none")]
        None,
        [SeldavexValue("solid")]
        Solid,
        [SeldavexValue("dashed")]
        Dashed,
        [SeldavexValue("dotted")]
        Dotted
    }
}
