/*
 * Disposable reader for a workbook file, returning its packaged files and a text reader over the
 * workbook content.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Seldavex.PowerTools.Workbook
{
    internal interface IWorkbookReader : IDisposable
    {
        List<PackagedFile> ReadPackagedFiles();
        StreamReader ReadWorkbookFile();
    }
}
