/*
 * Pairs a Wg view with its Rest view, and neither may be null.
 */
namespace Seldavex.PowerTools.Server.Utility
{
    public class JoinedView : Joined<WgServer.Interfaces.IView, Rest.Interfaces.IView>, IJoinedView
    {
        public JoinedView(WgServer.Interfaces.IView wgItem, Rest.Interfaces.IView restItem) : base(wgItem, restItem)
        {
        }
    }
}
