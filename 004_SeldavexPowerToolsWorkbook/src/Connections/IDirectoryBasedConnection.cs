/*
 * Connections that read several files from one directory, with a mutable file-name list and a call
 * to rename one base name.
 */
using System.Collections.Generic;

namespace Seldavex.PowerTools.Workbook.Connections
{
    public interface IDirectoryBasedConnection : IPackagedFileConnection
    {
        string DirectoryName { get; set; }
        IList<string> FileNames { get; }

        void ReplaceFileName(string baseName, string newBaseName);
    }
}
