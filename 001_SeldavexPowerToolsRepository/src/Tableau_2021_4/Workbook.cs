/*
 * A new Workbook starts with empty Extracts and Views sets, so both collections are non-null after
 * construction.
 */
#pragma warning disable CS1591

using System.Collections.Generic;

#nullable disable

namespace Seldavex.PowerTools.Repository.Tableau_2021_4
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
