namespace Seldavex.PowerTools.Mvc.Navigation
{
    /// <summary>
    /// Tracks the navigation of one request; registered per request.
    /// </summary>
    public interface INavigationTracker
    {
    }
}
