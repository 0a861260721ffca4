namespace Seldavex.PowerTools.Workbook.Formatting
{
    /// <summary>
    /// Widths 0 to 5, with matching CSS and file values.
    /// </summary>
    public enum LineWidth
    {
        [CssValue("0"), TableauValue("0")]
        _0,
        [CssValue("1"), TableauValue("1")]
        _1,
        [CssValue("2"), TableauValue("2")]
        _2,
        [CssValue("3"), TableauValue("3")]
        _3,
        [CssValue("4"), TableauValue("4")]
        _4,
        [CssValue("5"), TableauValue("5")]
        _5
    }
}
