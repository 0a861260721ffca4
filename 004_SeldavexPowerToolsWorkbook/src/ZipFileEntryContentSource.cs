/*
 * Gives access to one entry of a zip file on disk and reopens the archive by path on every call.
 * GetEntry returns the entry together with its open archive. GetLength disposes the archive once
 * the size is read, while Open passes the archive to PackagedFileReader along with the entry's
 * stream and does not dispose it itself.
 */
using System;
using System.Linq;
using Ionic.Zip;

namespace Seldavex.PowerTools.Workbook
{
    internal class ZipFileEntryContentSource : IPackagedFileContentSource
    {
        private readonly string _zipFileName;
        private readonly string _entryName;

        public ZipFileEntryContentSource(string zipFileName, string entryName)
        {
            _zipFileName = zipFileName;
            _entryName = entryName;
        }

        public PackagedFileReader Open()
        {
            var entryTuple = GetEntry();
            return new PackagedFileReader(entryTuple.Item1.OpenReader(), entryTuple.Item2);
        }

        public long GetLength()
        {
            var entryTuple = GetEntry();
            using (entryTuple.Item2)
            {
                return entryTuple.Item1.UncompressedSize;
            }                
        }

        private Tuple<ZipEntry, ZipFile> GetEntry()
        {
            ZipFile zip = null;
            try
            {
                zip = ZipFile.Read(_zipFileName, ZipFileHelper.ReadOptions);
                // Matching is by exact, case-sensitive name, and the first match wins.
                var entry = zip.Entries.FirstOrDefault(x => x.FileName == _entryName);
                if (entry == null)
                {
                    throw new InvalidOperationException("Specified entry was not found in the ZIP archive. " + _entryName);
                }

                return new Tuple<ZipEntry, ZipFile>(entry, zip);
            }
            catch
            {
                // On any failure, including a missing entry, the archive is disposed before
                // rethrowing, because the caller never receives it.
                zip?.Dispose();
                throw;
            }
        }
    }
}
