/*
 * A new SystemUser starts with an empty Users set instead of a null collection.
 */
#pragma warning disable CS1591

using System.Collections.Generic;

#nullable disable

namespace Seldavex.PowerTools.Repository.Tableau_2021_4
{
    internal partial class SystemUser
    {
        public SystemUser()
        {
            Users = new HashSet<User>();
        }
    }
}
