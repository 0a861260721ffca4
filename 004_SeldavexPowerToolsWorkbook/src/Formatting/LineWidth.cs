/*
 * Line widths 0 to 5; each member's name, underlying value, CSS value and stored value all give
 * the same number.
 */
namespace Seldavex.PowerTools.Workbook.Formatting
{
    public enum LineWidth
    {
        [CssValue("0"), SeldavexValue("0")]
        _0,
        [CssValue("1"), SeldavexValue("1")]
        _1,
        [CssValue("2"), SeldavexValue("2")]
        _2,
        [CssValue("3"), SeldavexValue("3")]
        _3,
        [CssValue("4"), SeldavexValue("4")]
        _4,
        [CssValue("5"), SeldavexValue("5")]
        _5
    }
}
