/*
 * Corner rounding levels; member names differ from the stored words none, small, medium and large.
 */
namespace Seldavex.PowerTools.Workbook.Formatting
{
    public enum Rounding
    {
        [SeldavexValue("none")]
        Square,
        [SeldavexValue("small")]
        Rounded,
        [SeldavexValue("medium")]
        MoreRounded,
        [SeldavexValue("large")]
        VeryRounded
    }
}
