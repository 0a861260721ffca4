namespace Seldavex.PowerTools.Mvc.ViewModels.Charts
{
    /// <summary>
    /// The labels of a time series chart's time axis: times of one day by default.
    /// </summary>
    public enum TimeScale
    {
        Time,
        Date,
        DateTime,
    }
}
