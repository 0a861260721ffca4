/*
 * Supplies packaged file content from a path on disk, reporting its full path and length and
 * opening it read-only.
 */
using System.IO;

namespace Seldavex.PowerTools.Workbook
{
    public sealed class PhysicalFileContentSource : IPackagedFileContentSource
    {
        private readonly FileInfo _file;

        public PhysicalFileContentSource(string fileName)
        {
            _file = new FileInfo(fileName);
        }

        public string FileName => _file.FullName;

        public PackagedFileReader Open()
        {
            // Each call opens a new stream, and FileMode.Open throws if the file is absent.
            return new PackagedFileReader(new FileStream(_file.FullName, FileMode.Open, FileAccess.Read));
        }

        public long GetLength() => _file.Length;
    }
}
