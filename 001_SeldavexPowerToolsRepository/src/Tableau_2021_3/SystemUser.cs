/*
 * Creates SystemUser entities with an empty Users set, so the collection is non-null from
 * construction.
 */
using System.Collections.Generic;

namespace Seldavex.PowerTools.Repository.Tableau_2021_3
{
#nullable disable

    internal partial class SystemUser
    {
        public SystemUser()
        {
            Users = new HashSet<User>();
        }
    }
}
