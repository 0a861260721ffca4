namespace Seldavex.PowerTools.Workbook.Formatting
{
    /// <summary>
    /// Border shape: none, all four sides, or one edge.
    /// </summary>
    public enum Box
    {
        [TableauValue("none")]
        None,
        [TableauValue("box")]
        FourSided,
        [TableauValue("edge")]
        SingleEdge
    }
}
