using System.Collections.Generic;

namespace Seldavex.PowerTools.Workbook.V2
{
    public interface IDashboardZoneCollection : IEnumerable<IDashboardZone>
    {
    }
}
