using System.Collections.Generic;

namespace Seldavex.PowerTools.Workbook.V2
{
    public interface IStoryboard : ISheet
    {
        IEnumerable<Physical.Workbook.DashboardsLocalType.DashboardLocalType> RawStoryboards { get; }

        bool ContainsSheet(string sheetName);

        IEnumerable<ISheet> GetSheets();
    }
}
