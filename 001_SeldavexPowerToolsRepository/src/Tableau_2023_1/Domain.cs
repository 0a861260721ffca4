/*
 * Domain's constructor starts its SystemUsers collection as an empty set.
 */
using System.Collections.Generic;


namespace Seldavex.PowerTools.Repository.Tableau_2023_1
{
    internal partial class Domain
    {
        public Domain()
        {
            SystemUsers = new HashSet<SystemUser>();
        }
    }
}
