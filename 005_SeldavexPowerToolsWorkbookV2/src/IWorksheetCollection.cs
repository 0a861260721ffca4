using System.Collections.Generic;

namespace Seldavex.PowerTools.Workbook.V2
{
    public interface IWorksheetCollection : IEnumerable<IWorksheet>
    {
        IWorksheet this[string name] { get; }

        IWorksheet ByName(string name);

        bool ContainsName(string name);
    }
}
