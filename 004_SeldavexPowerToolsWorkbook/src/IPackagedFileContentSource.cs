/*
 * Source of a packaged file's content: its length, and a reader opened over it.
 */
using System.Diagnostics.CodeAnalysis;

namespace Seldavex.PowerTools.Workbook
{
    [SuppressMessage("ReSharper", "SA1623", Justification = "<Pending>")]
    public interface IPackagedFileContentSource
    {
        long GetLength();
        PackagedFileReader Open();
    }
}
