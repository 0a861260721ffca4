/*
 * Creates DotNetZip archive objects and read options with the encodings and Zip64 setting that
 * workbook packages use.
 */
using Ionic.Zip;
using System.Text;

namespace Seldavex.PowerTools.Workbook
{
    public static class ZipFileHelper
    {
        public static ZipFile CreateZipFile()
        {
            var result = new ZipFile(Encoding.UTF8);
            // Zip64 extensions are written only when the archive's size or entry count requires
            // them.
            result.UseZip64WhenSaving = Zip64Option.AsNecessary;

            return result;
        }

        public static global::Ionic.Zip.ReadOptions ReadOptions
        {
            get
            {
                var result = new Ionic.Zip.ReadOptions();
                // A new options object is built on every read. When the settings name an encoding,
                // entry names are decoded with it, and an unknown name makes Encoding.GetEncoding
                // throw.
                var zipEncoding = AppSettings.ZipFilenameEncodingOverride;
                if (!string.IsNullOrEmpty(zipEncoding))
                {
                    result.Encoding = Encoding.GetEncoding(zipEncoding);
                }

                return result;
            }
        }
    }
}
