/*
 * Extension methods that find entries at the top level of a workbook archive and that move
 * packaged files, meaning entries inside folders, out of and into an archive. An entry counts as
 * top level when its name contains neither a forward slash nor a backslash. Reading wraps each
 * nested entry in a content source chosen by the load mode. Writing registers each file with a
 * callback that copies its content later.
 */
using Ionic.Zip;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Seldavex.PowerTools.Workbook
{
    internal static class ZipFileExtensions
    {
        public static bool IsRootEntry(this ZipEntry entry)
        {
            if (entry == null)
            {
                throw new ArgumentNullException(nameof(entry));
            }

            // Example: 'Book.twb' is a root entry, while 'Data/Extracts/x.hyper' and the folder
            // entry 'Data/' are not.
            return !entry.FileName.Any(x => x == '/' || x == '\\');
        }

        public static ZipEntry FindTopLevelFile(this ZipFile archive, string filename)
        {
            if (archive == null)
            {
                throw new ArgumentNullException(nameof(archive));
            }

            // The name match ignores case, so 'BOOK.TWB' matches 'Book.twb'. When several entries
            // match, the first in entry order wins, and null is returned when none match.
            return archive.Entries.FirstOrDefault(entry => !entry.IsDirectory &&
                                                        entry.IsRootEntry() &&
                                                        entry.FileName.Equals(filename,
                                                                                StringComparison.OrdinalIgnoreCase));
        }

        public static ZipEntry FindTopLevelFileByExtension(this ZipFile archive, string fileExtension)
        {
            if (archive == null)
            {
                throw new ArgumentNullException(nameof(archive));
            }

            // Example: with '.twb' this finds 'Sales.TWB' at the top level but skips
            // 'Backup/old.twb'.
            return archive.Entries.FirstOrDefault(entry => !entry.IsDirectory &&
                                                           entry.IsRootEntry() &&
                                                           entry.GetFileNameExtension().Equals(fileExtension,
                                                                                StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// A null archive makes the lookup throw ArgumentNullException, and a missing workbook
        /// entry yields null.
        /// </summary>
        public static ZipEntry GetTwbEntry(this ZipFile archive)
        {
            return archive.FindTopLevelFileByExtension(".twb");
        }

        public static ZipEntry GetTdsEntry(this ZipFile archive)
        {
            return archive.FindTopLevelFileByExtension(".tds");
        }

        private static bool IsPackagedFile(ZipEntry entry)
        {
            // Directories and top-level entries, such as the workbook file itself, are excluded,
            // so only files under a folder count as packaged.
            if (entry.IsDirectory || entry.IsRootEntry())
            {
                return false;
            }

            return true;
        }

        public static List<PackagedFile> GetPackagedFiles(
            this ZipFile archive, PackagedFileLoadMode loadMode, Func<ZipEntry, IPackagedFileContentSource> onDemandContentSourceFactory, string? zipFileExtractionPath = null)
        {
            if (archive == null)
            {
                // A null archive is reported as an archive that is not open yet rather than as an
                // argument error.
                throw new InvalidOperationException("Archive not opened yet.");
            }

            var results = new List<PackagedFile>();

            foreach (var entry in archive.Entries.Where(IsPackagedFile))
            {
                IPackagedFileContentSource contentSource;
                switch (loadMode)
                {
                    case PackagedFileLoadMode.OnDemand:
                        // The factory is called only in this mode, so it is never invoked when
                        // files are persisted to temp files.
                        contentSource = onDemandContentSourceFactory(entry);
                        break;
                    case PackagedFileLoadMode.PersistTempFiles:
                        contentSource = new TempFileContentSource(entry, zipFileExtractionPath); 
                        break;
                    default:
                        // Any other mode throws on the first packaged entry. An archive with no
                        // packaged entries returns an empty list without the mode ever being
                        // checked.
                        throw new InvalidOperationException("Unsupported packaged file load mode. Mode: " + loadMode);
                }

                // The entry's full path within the archive, including its folders, is passed as
                // the packaged file's name.
                var currentPackageFile = new PackagedFile(entry.FileName, contentSource);
                Logger.Verbose($"{nameof(ZipFileExtensions)}.{nameof(GetPackagedFiles)}: Getting file from zip: {currentPackageFile.Name}");

                results.Add(currentPackageFile);
            }

            return results;
        }

        public static void AddPackagedFiles(this ZipFile archive, IEnumerable<PackagedFile> packagedFiles)
        {
            foreach (var pf in packagedFiles)
            {
                Logger.Verbose($"{nameof(ZipFileExtensions)}.{nameof(AddPackagedFiles)}: Adding file to zip: {pf.Name}");
                // DotNetZip calls this write delegate while the archive is being saved, not at
                // this point. Each packaged file must therefore still be openable at save time,
                // and its content is then streamed straight into the entry.
                archive.AddEntry(pf.Name, (entry, entryStream) =>
                {
                    using (var reader = pf.Open())
                    {
                        reader.BaseStream.CopyTo(entryStream);
                    }
                });
            }
        }
    }
}
