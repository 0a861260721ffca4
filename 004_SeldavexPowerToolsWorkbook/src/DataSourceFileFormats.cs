/*
 * Holds the export options (a format and a directory for loading packaged files) and helpers that
 * map a file extension to a data source format.
 */
using System;

namespace Seldavex.PowerTools.Workbook
{
    public struct DataSourceExportOptions
    {
        public DataSourceFileFormat? FileFormat { get; set; }

        public string PackagedFileLoadDirectory { get; set; }
    }

    public static class DataSourceFileFormatHelper
    {
        /// <summary>
        /// Compares the extension case-insensitively, so "x.TDSX" gives Tdsx; a null name or any
        /// other extension gives null.
        /// </summary>
        public static DataSourceFileFormat? TryGuessByFileExtension(string fileName)
        {
            if (fileName != null)
            {
                var fileExtension = ZipPathHelper.GetFileNameExtension(fileName);
                if (fileExtension.Equals(".tds", StringComparison.OrdinalIgnoreCase))
                {
                    return DataSourceFileFormat.Tds;
                }
                else if (fileExtension.Equals(".tdsx", StringComparison.OrdinalIgnoreCase))
                {
                    return DataSourceFileFormat.Tdsx;
                }
            }

            return null;
        }

        /// <summary>
        /// Falls back to defaultFormat whenever the extension gives no format.
        /// </summary>
        public static DataSourceFileFormat GuessByFileExtension(string fileName, DataSourceFileFormat defaultFormat)
        {
            return TryGuessByFileExtension(fileName) ?? defaultFormat;
        }
    }
}
