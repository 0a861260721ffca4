using Seldavex.PowerTools.Server.Rest.Interfaces;
using Seldavex.PowerTools.Server.WgServer.Interfaces;

namespace Seldavex.PowerTools.Server.Utility
{
    /// <summary>
    /// A user as both interfaces see it.
    /// </summary>
    public interface IJoinedUsers : IJoined<IUser, IUserListItem>
    {
    }
}
