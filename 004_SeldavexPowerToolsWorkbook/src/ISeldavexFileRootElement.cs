using System.IO.Compression;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook;

/// <summary>
/// Contract for the object that sits at the top of a workbook file's XML tree, so callers can
/// release it without knowing the concrete type.
/// </summary>
public interface ISeldavexFileRootElement
{
    /// <summary>
    /// Declared here as well as on the implementing types so the root can be released through this
    /// interface alone.
    /// </summary>
    void Dispose();
}
