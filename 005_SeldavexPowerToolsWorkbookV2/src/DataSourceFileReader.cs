/*
 * Reads a packaged data-source file through the shared container reader, which handles the stream,
 * the compression flag and the load mode. The only difference is the root entry, which GetTdsEntry
 * picks from the zip.
 */
namespace Seldavex.PowerTools.Workbook.V2
{

    using System.IO;
    using Ionic.Zip;
    internal sealed class DataSourceFileReader
           : PackagedFileContainerReader
    {
        public DataSourceFileReader(Stream stream, string fileName, bool isCompressed, PackagedFileLoadMode packagedFileMode)
                   : base(stream, fileName, isCompressed, packagedFileMode)
        {
        }

        protected override ZipEntry GetRootEntry(ZipFile zip)
            => zip.GetTdsEntry();
    }
}
