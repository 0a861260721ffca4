/*
 * A connection over one settable file name; the obsolete single-file getter gives way to
 * GetPackagedFiles from the base interface.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Seldavex.PowerTools.Workbook.Connections;

namespace Seldavex.PowerTools.Workbook.Connections
{
    public interface IFileBasedConnection : IPackagedFileConnection
    {
        string FileName { get; set; }

        /// <summary>
        /// Use GetPackagedFiles() instead.
        /// </summary>
        [Obsolete("Use GetPackagedFiles() instead.")]
        PackagedFile GetPackagedFile();
    }
}
