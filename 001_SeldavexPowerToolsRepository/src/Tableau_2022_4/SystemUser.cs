/*
 * Starts each new system user with an empty Users set ready to fill.
 */
using System.Collections.Generic;

namespace Seldavex.PowerTools.Repository.Tableau_2022_4
{
    internal partial class SystemUser
    {
        public SystemUser()
        {
            Users = new HashSet<User>();
        }
    }
}
