using System.Collections.Generic;

namespace Seldavex.PowerTools.Workbook.V2
{
    public interface IStoryboardCollection : IEnumerable<IStoryboard>
    {
        IStoryboard this[string name] { get; }

        IStoryboard ByName(string name);
    }
}
