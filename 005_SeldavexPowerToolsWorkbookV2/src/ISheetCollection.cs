using System.Collections.Generic;

namespace Seldavex.PowerTools.Workbook.V2
{
    public interface ISheetCollection : IEnumerable<ISheet>
    {
        ISheet this[string name] { get; }

        ISheet ByName(string name);

        IDashboardCollection Dashboards { get; }

        IWorksheetCollection Worksheets { get; }

        IStoryboardCollection Storyboards { get; }

        bool Remove(string name);
    }
}
