/*
 * Holds an IGroup as WgItem and an IGroupListItem as RestItem, and the base constructor rejects
 * null for either.
 */
using Seldavex.PowerTools.Server.Rest.Interfaces;
using Seldavex.PowerTools.Server.WgServer.Interfaces;

namespace Seldavex.PowerTools.Server.Utility
{
    public class JoinedGroups : Joined<IGroup, IGroupListItem>, IJoinedGroups
    {
        public JoinedGroups(IGroup wgItem, IGroupListItem restItem) : base(wgItem, restItem)
        {
        }
    }
}
