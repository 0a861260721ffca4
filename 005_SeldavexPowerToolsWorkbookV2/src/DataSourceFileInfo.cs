using System;
using System.IO;

namespace Seldavex.PowerTools.Workbook.V2
{
    /// <summary>
    /// Tells the format of a data source file: from its content (zip or not) when
    /// <c>inferType</c> is set and the file exists, otherwise from its extension.
    /// </summary>
    internal class DataSourceFileInfo
    {
        public DataSourceFileInfo(string path, bool inferType)
        {
            Guard.AgainstNullOrEmpty(path, nameof(path));

            if (inferType && File.Exists(path))
            {
                using (var stream = File.OpenRead(path))
                {
                    FileFormat = ZipDetector.IsZip(stream) ? Workbook.DataSourceFileFormat.Tdsx : Workbook.DataSourceFileFormat.Tds;
                }
            }
            else
            {
                FileFormat = string.Equals(Path.GetExtension(path), ".tdsx", StringComparison.OrdinalIgnoreCase)
                    ? Workbook.DataSourceFileFormat.Tdsx
                    : Workbook.DataSourceFileFormat.Tds;
            }
        }

        public Workbook.DataSourceFileFormat FileFormat { get; }
    }
}
