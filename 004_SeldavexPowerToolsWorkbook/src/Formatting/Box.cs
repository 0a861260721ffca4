/*
 * Border shape: none, four sides, or one edge, stored as short words.
 */
namespace Seldavex.PowerTools.Workbook.Formatting
{
    public enum Box
    {
        [SeldavexValue("none")]
        None,
        [SeldavexValue("box")]
        FourSided,
        [SeldavexValue("edge")]
        SingleEdge
    }
}
