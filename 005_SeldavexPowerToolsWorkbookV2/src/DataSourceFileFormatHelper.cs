/*
 * Maps a file name's extension to a data source format, matching ".tds" and ".tdsx" without regard
 * to case. The guessing method returns null for any other extension or a null name, and the second
 * method falls back to the caller's default.
 */
using System;

namespace Seldavex.PowerTools.Workbook.V2;

public static class DataSourceFileFormatHelper
{
    public static DataSourceFileFormat? TryGuessByFileExtension(string fileName)
    {
        if (fileName != null)
        {
            var ext = ZipPathHelper.GetFileNameExtension(fileName);
            if (ext.Equals(".tds", StringComparison.OrdinalIgnoreCase))
                return DataSourceFileFormat.Tds;
            if (ext.Equals(".tdsx", StringComparison.OrdinalIgnoreCase))
                return DataSourceFileFormat.Tdsx;
        }

        return null;
    }

    public static DataSourceFileFormat GuessByFileExtension(string fileName,
        DataSourceFileFormat defaultFormat)
    {
        var guessedFormat = TryGuessByFileExtension(fileName);
        return guessedFormat ?? defaultFormat;
    }
}
