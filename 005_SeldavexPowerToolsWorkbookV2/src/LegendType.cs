namespace Seldavex.PowerTools.Workbook.V2
{
    /// <summary>
    /// What a dashboard legend zone shows.
    /// </summary>
    public enum LegendType
    {
        Color,
        Shape,
        Size
    }
}
