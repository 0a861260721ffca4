/*
 * Seven sizes for a line-end marker; value order follows size order, from 0 for Smallest up to 6
 * for Largest.
 */
namespace Seldavex.PowerTools.Workbook.Formatting
{
    public enum LineEndSize
    {
        [SeldavexValue("smallest")]
        Smallest,
        [SeldavexValue("smaller")]
        Smaller,
        [SeldavexValue("small")]
        Small,
        [SeldavexValue("medium")]
        Medium,
        [SeldavexValue("large")]
        Large,
        [SeldavexValue("larger")]
        Larger,
        [SeldavexValue("largest")]
        Largest
    }
}
