/*
 * Objects that use shapes list shape names and swap one name for another, returning an int count.
 */
using System.Collections.Generic;

namespace Seldavex.PowerTools.Workbook
{
    public interface IShapeDependencies
    {
        IEnumerable<string> GetShapeNames();
        int ReplaceShape(string shapeName, string newShapeName);
    }
}
