using System.Collections.Generic;

namespace Seldavex.PowerTools.Workbook.V2
{
    public interface IDataSourceFieldInstanceCollection : IEnumerable<IDataSourceFieldInstance>
    {
        IDataSourceFieldInstance this[string caption] { get; }

        IDataSourceFieldInstance ByName(string name);

        IDataSourceFieldInstance ByCaption(string caption);
    }
}
