/*
 * Marker at a line end: none, arrow, open arrow or dot, stored as lowercase words.
 */
namespace Seldavex.PowerTools.Workbook.Formatting
{
    public enum LineEnd
    {
        [SeldavexValue("none")]
        None,
        [SeldavexValue("arrow")]
        Arrow,
        [SeldavexValue("open-arrow")]
        OpenArrow,
        [SeldavexValue("dot")]
        Dot
    }
}
