using System;

namespace Seldavex.PowerTools.Workbook
{
    /// <summary>Tells the workbook format from a file name: ".twb" or ".twbx".</summary>
    public static class TableauFileFormatHelper
    {
        public static TableauFileFormat? TryGuessByFileExtension(string fileName)
        {
            if (fileName != null)
            {
                var fileExtension = ZipPathHelper.GetFileNameExtension(fileName);
                if (fileExtension.Equals(".twb", StringComparison.OrdinalIgnoreCase))
                {
                    return TableauFileFormat.Twb;
                }
                else if (fileExtension.Equals(".twbx", StringComparison.OrdinalIgnoreCase))
                {
                    return TableauFileFormat.Twbx;
                }
            }

            return null;
        }

        public static TableauFileFormat GuessByFileExtension(string fileName, TableauFileFormat defaultFormat)
        {
            return TryGuessByFileExtension(fileName) ?? defaultFormat;
        }
    }
}
