using System.Collections.Generic;

namespace Seldavex.PowerTools.Workbook.V2
{
    public interface IWorksheetDataSourceCollection : IEnumerable<IWorksheetDataSource>
    {
        IWorksheetDataSource this[string caption] { get; }

        IWorksheetDataSource ByName(string name);

        IWorksheetDataSource ByCaption(string caption);
    }
}
