using Seldavex.PowerTools.Server.Rest.Interfaces;
using Seldavex.PowerTools.Server.WgServer.Interfaces;

namespace Seldavex.PowerTools.Server.Utility
{
    /// <summary>
    /// A group as both interfaces see it.
    /// </summary>
    public interface IJoinedGroups : IJoined<IGroup, IGroupListItem>
    {
    }
}
