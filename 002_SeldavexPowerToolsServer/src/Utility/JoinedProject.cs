/*
 * Pairs a Wg project with its Rest project, and neither may be null.
 */
namespace Seldavex.PowerTools.Server.Utility
{
    public class JoinedProject : Joined<WgServer.Interfaces.IProject, Rest.Interfaces.IProject>, IJoinedProject
    {
        public JoinedProject(WgServer.Interfaces.IProject wgItem, Rest.Interfaces.IProject restItem) : base(wgItem, restItem)
        {
        }
    }
}
