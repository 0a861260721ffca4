using System.ComponentModel.DataAnnotations;

namespace Seldavex.PowerTools.Workbook.Formatting
{
    /// <summary>
    /// Each alignment has both a CSS value and a file value; they happen to match.
    /// </summary>
    public enum HorizontalTextAlignment
    {
        [CssValue("auto"), TableauValue("auto")]
        Automatic,
        [CssValue("left"), TableauValue("left")]
        Left,
        [CssValue("center"), TableauValue("center")]
        Center,
        [CssValue("right"), TableauValue("right")]
        Right
    }
}
