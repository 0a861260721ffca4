namespace Seldavex.PowerTools.Workbook.Formatting
{
    /// <summary>
    /// Seven sizes, from "smallest" to "largest".
    /// </summary>
    public enum LineEndSize
    {
        [TableauValue("smallest")]
        Smallest,
        [TableauValue("smaller")]
        Smaller,
        [TableauValue("small")]
        Small,
        [TableauValue("medium")]
        Medium,
        [TableauValue("large")]
        Large,
        [TableauValue("larger")]
        Larger,
        [TableauValue("largest")]
        Largest
    }
}
