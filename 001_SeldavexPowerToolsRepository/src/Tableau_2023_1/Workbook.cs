/*
 * Workbook's constructor starts its Extracts and Views collections as empty sets.
 */
using System.Collections.Generic;

namespace Seldavex.PowerTools.Repository.Tableau_2023_1
{
    internal partial class Workbook
    {
        public Workbook()
        {
            Extracts = new HashSet<Extract>();
            Views = new HashSet<View>();
        }
    }
}
