/*
 * Reads a packaged workbook; the base container reader does the work, and this subclass only
 * chooses which zip entry is the root document, the one GetTwbEntry returns.
 */
using System.IO;
using Ionic.Zip;

namespace Seldavex.PowerTools.Workbook.V2
{
    internal sealed class WorkbookFileReader : PackagedFileContainerReader
    {
        public WorkbookFileReader(Stream stream, string fileName, bool isCompressed, PackagedFileLoadMode packagedFileMode)
            : base(stream, fileName, isCompressed, packagedFileMode)
        {
        }

        protected override ZipEntry GetRootEntry(ZipFile zip)
        {
            return zip.GetTwbEntry();
        }
    }
}
