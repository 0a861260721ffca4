/*
 * Pairs a Wg user with a Rest user list entry and reconciles their domains while it is being
 * built. A mismatch throws, so no pair with conflicting domains is created.
 */
using System;
using Seldavex.PowerTools.Server.Rest.Interfaces;
using Seldavex.PowerTools.Server.WgServer.Interfaces;

namespace Seldavex.PowerTools.Server.Utility
{
    public class JoinedUsers : Joined<IUser, IUserListItem>, IJoinedUsers
    {
        public JoinedUsers(IUser wgItem, IUserListItem restItem) : base(wgItem, restItem)
        {
            // if the REST user doesn't have a domain, assume it belongs to the WG domain
            if (!restItem.TableauUsername.HasDomain)
            {
                if (!wgItem.Username.HasDomain)
                {
                    // Neither name has a domain, so there is nothing to copy or compare.
                    return;
                }

                restItem.UpdateDomain(wgItem.Username.Domain);
                return;
            }
            // This is reached only when the Rest name has a domain, and the comparison ignores
            // case: CORP and corp pass, while CORP and SALES throw.
            if (!string.Equals(wgItem.Username.Domain, restItem.TableauUsername.Domain, StringComparison.OrdinalIgnoreCase)) {
                throw new ArgumentException($"Error processing user {wgItem.Username.ToDomainUser()} ({restItem.TableauUsername.ToDomainUser()})");
            }
        }
    }
}
