/*
 * Creates Workbook entities with empty Extracts and Views sets, so both can be filled without a
 * null check.
 */
using System.Collections.Generic;

namespace Seldavex.PowerTools.Repository.Tableau_2021_3
{
#nullable disable

    internal partial class Workbook
    {
        public Workbook()
        {
            Extracts = new HashSet<Extract>();
            Views = new HashSet<View>();
        }
    }
}
