using System.Collections.Generic;

namespace Seldavex.PowerTools.Workbook.V2.Connections
{
    /// <summary>
    /// A connection to a set of files in one directory.
    /// </summary>
    public interface IDirectoryBasedConnection
    {
        string DirectoryName { get; set; }

        IList<string> FileNames { get; }

        void ReplaceFileName(string fileName, string newFileName);
    }
}
