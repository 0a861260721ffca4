/*
 * Gathers joined user and group pairs for one load. The internal AddUser and AddGroup methods wrap
 * each pair in its joined type, which runs that type's checks, and then append it to the list.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Server.Rest.Interfaces;
using Seldavex.PowerTools.Server.WgServer.Interfaces;

namespace Seldavex.PowerTools.Server.Utility
{
    public class JoinedUsersAndGroups : IJoinedUsersAndGroups
    {
        public string DefaultDomain { get; internal set; }

        public IList<IJoinedGroups> Groups { get; } = new List<IJoinedGroups>();

        public IList<IJoinedUsers> Users { get; } = new List<IJoinedUsers>();

        /// <summary>
        /// A domain mismatch throws from the JoinedUsers constructor before anything is added.
        /// </summary>
        internal void AddUser(IUser wgUser, IUserListItem restUser)
        {
            var joinUsers = new JoinedUsers(wgUser, restUser);
            Users.Add(joinUsers);
        }

        internal void AddGroup(IGroup wgUser, IGroupListItem restUser)
        {
            var joinGroup = new JoinedGroups(wgUser, restUser);
            Groups.Add(joinGroup);
        }
    }
}
