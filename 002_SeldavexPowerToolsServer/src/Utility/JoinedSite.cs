/*
 * Pairs a Wg site with its Rest site, and neither may be null.
 */
namespace Seldavex.PowerTools.Server.Utility
{
    public class JoinedSite : Joined<WgServer.Interfaces.ISite, Rest.Interfaces.ISite>, IJoinedSite
    {
        public JoinedSite(WgServer.Interfaces.ISite wgItem, Rest.Interfaces.ISite restItem) : base(wgItem, restItem)
        {
        }
    }
}
