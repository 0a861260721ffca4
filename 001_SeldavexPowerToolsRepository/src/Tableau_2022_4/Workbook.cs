/*
 * Starts each new workbook with empty sets for its extracts and its views.
 */
using System.Collections.Generic;

namespace Seldavex.PowerTools.Repository.Tableau_2022_4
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
