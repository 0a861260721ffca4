/*
 * Creates Datasource entities with an empty Extracts set, so code can add to it without a null
 * check.
 */
using System.Collections.Generic;

namespace Seldavex.PowerTools.Repository.Tableau_2021_3
{
#nullable disable

    internal partial class Datasource
    {
        public Datasource()
        {
            Extracts = new HashSet<Extract>();
        }
    }
}
