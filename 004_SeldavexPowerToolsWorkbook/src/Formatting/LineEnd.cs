namespace Seldavex.PowerTools.Workbook.Formatting
{
    /// <summary>
    /// Marker drawn at a line's end.
    /// </summary>
    public enum LineEnd
    {
        [TableauValue("none")]
        None,
        [TableauValue("arrow")]
        Arrow,
        [TableauValue("open-arrow")]
        OpenArrow,
        [TableauValue("dot")]
        Dot
    }
}
