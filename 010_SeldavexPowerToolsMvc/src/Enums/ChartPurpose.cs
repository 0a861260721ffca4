namespace Seldavex.PowerTools.Mvc.Enums
{
    /// <summary>
    /// What a chart summary is shown for; the views that show charts give its values.
    /// </summary>
    public enum ChartPurpose
    {
    }
}
