/*
 * Creates Domain entities with an empty SystemUsers set, so the collection can be enumerated or
 * filled right away.
 */
using System.Collections.Generic;

namespace Seldavex.PowerTools.Repository.Tableau_2021_3
{
#nullable disable

    internal partial class Domain
    {
        public Domain()
        {
            SystemUsers = new HashSet<SystemUser>();
        }
    }
}
