using System.Collections.Generic;

namespace Seldavex.PowerTools.Workbook.V2
{
    public interface IWorksheetFieldInstanceCollection : IEnumerable<IWorksheetFieldInstance>
    {
        IWorksheetFieldInstance this[string caption] { get; }

        IWorksheetFieldInstance ByName(string name);

        IWorksheetFieldInstance ByCaption(string caption);
    }
}
