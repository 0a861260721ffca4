/*
 * Horizontal alignment, each member carrying the same word for its CSS value and its stored value;
 * Automatic is the zero default.
 */
using System.ComponentModel.DataAnnotations;

namespace Seldavex.PowerTools.Workbook.Formatting
{
    public enum HorizontalTextAlignment
    {
        [CssValue("auto"), SeldavexValue("auto")]
        Automatic,
        [CssValue("left"), SeldavexValue("left")]
        Left,
        [CssValue("center"), SeldavexValue("center")]
        Center,
        [CssValue("right"), SeldavexValue("right")]
        Right
    }
}
