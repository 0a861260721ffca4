using System.Security.Principal;

namespace Seldavex.PowerTools.Server.Common.Service
{
    public interface IWindowsServiceUserManager
    {
        /// <summary>
        /// Adds the account to the local group with the given well-known SID; false when it could not.
        /// </summary>
        bool TryAddUserToGroup(string username, WellKnownSidType group);
    }
}
