using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.V2
{
    /// <summary>
    /// A file that may carry packaged files (.twbx, .tdsx).
    /// </summary>
    public interface IPackagedFileContainer
    {
        string FileName { get; }

        List<PackagedFile> PackagedFiles { get; }
    }
}
