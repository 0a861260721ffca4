using System.Collections.Generic;

namespace Seldavex.PowerTools.Workbook.V2
{
    public interface IFieldInfoCollection : IEnumerable<IFieldInfo>
    {
        IFieldInfo this[string caption] { get; }

        bool ContainsName(string name);

        IFieldInfo ByName(string name);

        IFieldInfo ByCaption(string caption);
    }
}
