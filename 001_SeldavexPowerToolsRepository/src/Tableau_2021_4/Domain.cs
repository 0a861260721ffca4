/*
 * A new Domain starts with an empty SystemUsers set instead of a null collection.
 */
#pragma warning disable CS1591

using System.Collections.Generic;

#nullable disable

namespace Seldavex.PowerTools.Repository.Tableau_2021_4
{
    internal partial class Domain
    {
        public Domain()
        {
            SystemUsers = new HashSet<SystemUser>();
        }
    }
}
