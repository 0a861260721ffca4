/*
 * Base for connections whose files can be packaged, returned as a mutable list.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Seldavex.PowerTools.Workbook.Connections;

namespace Seldavex.PowerTools.Workbook.Connections
{
    public interface IPackagedFileConnection
    {
        IList<PackagedFile> GetPackagedFiles();
    }
}
