/*
 * Looks up dashboards by name, or finds every dashboard containing a given worksheet, passed
 * either as the worksheet or as its name.
 */
using System.Collections.Generic;

namespace Seldavex.PowerTools.Workbook.V2
{
    public interface IDashboardCollection : IEnumerable<IDashboard>
    {
        IDashboard this[string name] { get; }

        IDashboard ByName(string name);

        IEnumerable<IDashboard> ContainingWorksheet(IWorksheet worksheet);

        IEnumerable<IDashboard> ContainingWorksheet(string worksheetName);
    }
}
