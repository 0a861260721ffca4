namespace Seldavex.PowerTools.Mvc.Navigation
{
    public class NavigationTracker : INavigationTracker
    {
    }
}
