namespace Seldavex.PowerTools.Server.Utility
{
    /// <summary>
    /// A view as both interfaces see it.
    /// </summary>
    public interface IJoinedView : IJoined<WgServer.Interfaces.IView, Rest.Interfaces.IView>
    {
    }
}
