using System.Collections.ObjectModel;

namespace Seldavex.PowerTools.Workbook.V2
{
    /// <summary>
    /// A map of values to their aliases.
    /// </summary>
    internal class XMap : Collection<XMapItem>
    {
    }
}
