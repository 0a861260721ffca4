namespace Seldavex.PowerTools.Workbook.Formatting
{
    /// <summary>
    /// Line pattern tokens, including "none".
    /// </summary>
    public enum LineStyle
    {
        [TableauValue("none")]
        None,
        [TableauValue("solid")]
        Solid,
        [TableauValue("dashed")]
        Dashed,
        [TableauValue("dotted")]
        Dotted
    }
}
