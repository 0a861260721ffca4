namespace Seldavex.PowerTools.Workbook.Formatting
{
    /// <summary>
    /// Corner rounding tokens run from "none" to "large".
    /// </summary>
    public enum Rounding
    {
        [TableauValue("none")]
        Square,
        [TableauValue("small")]
        Rounded,
        [TableauValue("medium")]
        MoreRounded,
        [TableauValue("large")]
        VeryRounded
    }
}
