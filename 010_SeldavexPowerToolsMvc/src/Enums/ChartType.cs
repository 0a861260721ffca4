namespace Seldavex.PowerTools.Mvc.Enums
{
    /// <summary>
    /// How the chart script draws a chart's data; the name is passed to it as is.
    /// </summary>
    public enum ChartType
    {
        TimeSeries,
    }
}
