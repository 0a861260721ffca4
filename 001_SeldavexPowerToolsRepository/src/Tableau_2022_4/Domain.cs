/*
 * Starts each new domain with an empty SystemUsers set ready to fill.
 */
using System.Collections.Generic;

namespace Seldavex.PowerTools.Repository.Tableau_2022_4
{
    internal partial class Domain
    {
        public Domain()
        {
            SystemUsers = new HashSet<SystemUser>();
        }
    }
}
