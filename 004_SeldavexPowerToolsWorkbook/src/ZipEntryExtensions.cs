/*
 * Applies the ZipPathHelper name functions to an entry's stored path; for docs/map.png they give
 * map.png, .png and map.
 */
using Ionic.Zip;

namespace Seldavex.PowerTools.Workbook
{
    internal static class ZipEntryExtensions
    {
        internal static string GetFileName(this ZipEntry entry) => ZipPathHelper.GetFileName(entry.FileName);
        internal static string GetFileNameExtension(this ZipEntry entry) => ZipPathHelper.GetFileNameExtension(entry.FileName);
        internal static string GetFileNameWithoutExtension(this ZipEntry entry) => ZipPathHelper.GetFileNameWithoutExtension(entry.FileName);
    }
}
