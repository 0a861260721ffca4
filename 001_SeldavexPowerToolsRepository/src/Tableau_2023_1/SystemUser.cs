/*
 * SystemUser's constructor starts its Users collection as an empty set.
 */
using System.Collections.Generic;

namespace Seldavex.PowerTools.Repository.Tableau_2023_1
{
    internal partial class SystemUser
    {
        public SystemUser()
        {
            Users = new HashSet<User>();
        }
    }
}
