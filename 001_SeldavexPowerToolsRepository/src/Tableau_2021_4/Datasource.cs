/*
 * A new Datasource starts with an empty Extracts set rather than a null collection.
 */
#pragma warning disable CS1591

using System.Collections.Generic;

#nullable disable

namespace Seldavex.PowerTools.Repository.Tableau_2021_4
{
    internal partial class Datasource
    {
        public Datasource()
        {
            Extracts = new HashSet<Extract>();
        }
    }
}
