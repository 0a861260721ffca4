/*
 * Datasource's constructor starts its Extracts collection as an empty set.
 */
using System.Collections.Generic;


namespace Seldavex.PowerTools.Repository.Tableau_2023_1
{
    internal partial class Datasource
    {
        public Datasource()
        {
            Extracts = new HashSet<Extract>();
        }
    }
}
