/*
 * Wraps an entry from an archive that is already open: Open reads the entry's stream and GetLength
 * returns its uncompressed size. No archive is opened or owned here, so the source archive has to
 * stay usable while this object is in use.
 */
using Ionic.Zip;

namespace Seldavex.PowerTools.Workbook
{
    internal class ZipStreamEntryContentSource : IPackagedFileContentSource
    {
        private readonly ZipEntry _entry;

        public ZipStreamEntryContentSource(ZipEntry entry)
        {
            _entry = entry;
        }

        public PackagedFileReader Open()
        {
            return new PackagedFileReader(_entry.OpenReader());
        }

        public long GetLength()
        {
            return _entry.UncompressedSize;
        }
    }
}
