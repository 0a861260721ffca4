/*
 * Starts each workbook with empty Extracts and Views sets instead of null.
 */
#nullable disable

using System.Collections.Generic;

namespace Seldavex.PowerTools.Repository.Tableau_2022_2;

internal partial class Workbook
{
    public Workbook()
    {
        Extracts = new HashSet<Extract>();
        Views = new HashSet<View>();
    }
}
