namespace Seldavex.PowerTools.Mvc.ViewModels.Charts
{
    /// <summary>
    /// A chart model that names the Razor partial view rendering it.
    /// </summary>
    public interface IChartViewModel
    {
        string PartialViewName { get; }
    }
}
