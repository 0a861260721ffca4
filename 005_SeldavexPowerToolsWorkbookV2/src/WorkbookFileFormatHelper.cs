/*
 * Maps between workbook file formats and the .twb and .twbx extensions, in both directions.
 */
using System;
using System.IO;

namespace Seldavex.PowerTools.Workbook.V2
{
    public static class WorkbookFileFormatHelper
    {
        public static string GetFileExtension(this WorkbookFileFormat fmt)
        {
            switch (fmt)
            {
                case WorkbookFileFormat.Twb: return ".twb";
            }
            // Every format other than Twb, including the default value, yields .twbx.
            return ".twbx";
        }
        public static WorkbookFileFormat? TryGuessByFileExtension(string? fileName)
        {
            if (fileName != null)
            {
                var extension = Path.GetExtension(fileName);
                // Matching ignores case, so Report.TWBX gives Twbx, and no extension or any other
                // extension gives null.
                if (extension.Equals(".twb", StringComparison.OrdinalIgnoreCase))
                    return WorkbookFileFormat.Twb;
                else if (extension.Equals(".twbx", StringComparison.OrdinalIgnoreCase))
                    return WorkbookFileFormat.Twbx;
            }
            return null;
        }
        public static WorkbookFileFormat GuessByFileExtension(string? fileName, WorkbookFileFormat defaultFormat)
        {
            // A null name or an unknown extension such as .xml returns defaultFormat.
            return TryGuessByFileExtension(fileName) ?? defaultFormat;
        }
    }
}
