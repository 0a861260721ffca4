/*
 * Extension that rejects a null file and flushes its buffered changes through IBufferChanges.
 */
using System;

namespace Seldavex.PowerTools.Workbook
{
    internal static class DataSourceFileExtensions
    {
        public static void FlushChanges(this DataSourceFile file)
        {
            if (file == null) throw new ArgumentNullException(nameof(file));

            ((IBufferChanges)file).FlushChanges();
        }
    }
}
