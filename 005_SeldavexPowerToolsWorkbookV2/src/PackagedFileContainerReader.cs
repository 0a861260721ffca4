/*
 * Reads a document that comes either as a plain stream or as a zip package. For a package, a
 * subclass picks the root entry, and every other non-directory entry is exposed as a packaged file
 * whose content source depends on the load mode. The zip is parsed from the caller's stream only
 * on first use by OpenRootFile or ReadPackagedFiles, and disposal releases it only if that parse
 * happened. Uncompressed input yields the stream itself as the root and no packaged files.
 */
using System;
using Ionic.Zip;
using System.IO;

namespace Seldavex.PowerTools.Workbook.V2
{
    internal abstract class PackagedFileContainerReader : IDisposable
    {
        private readonly bool _isCompressed;
        private readonly PackagedFileLoadMode _packagedFileMode;
        private readonly string _fileName;
        /// <summary>
        /// Deferred so that the constructor never reads the stream, and uncompressed readers never
        /// parse it as a zip at all.
        /// </summary>
        private readonly Lazy<ZipFile> _zip;
        private readonly Stream _file;
        private bool _disposed;

        protected abstract ZipEntry GetRootEntry(ZipFile zip);

        protected PackagedFileContainerReader(Stream stream, string fileName, bool isCompressed, PackagedFileLoadMode packagedFileMode)
        {
            _file = stream;
            _fileName = fileName;
            _isCompressed = isCompressed;
            _packagedFileMode = packagedFileMode;
            _zip = new Lazy<ZipFile>(() => ZipFile.Read(stream, ZipFileHelper.ReadOptions));
        }

        public Stream OpenRootFile()
        {
            if(!_isCompressed)
            {
                // Hands back the caller's own stream object, so disposing this reader does not
                // close it.
                return _file;
            }
            // Which entry counts as the root is up to the subclass; a null result falls through to
            // the exception below.
            var rootFileEntry = GetRootEntry(_zip.Value);
            if (rootFileEntry != null && rootFileEntry.OpenReader() != null)
            {
                return rootFileEntry.OpenReader();
            }
            throw new InvalidOperationException("File does not appear to be a valid Tableau file.");
        }

        /// <summary>
        /// The files packaged beside the root document (empty for an uncompressed document).
        /// On demand, content is read again later from the file on disk, or else from the
        /// caller's stream, which must then stay open; otherwise each file is copied to a
        /// temporary file now.
        /// </summary>
        public List<PackagedFile> ReadPackagedFiles()
        {
            var results = new List<PackagedFile>();
            if (!_isCompressed)
            {
                return results;
            }

            foreach (var entry in _zip.Value.Entries.Where(IsPackagedFile))
            {
                IPackagedFileContentSource contentSource;
                switch (_packagedFileMode)
                {
                    case PackagedFileLoadMode.OnDemand:
                        // A null file name and a name with no file on disk both fall back to the
                        // stream-backed source, and the check is repeated for each entry.
                        contentSource = _fileName != null && File.Exists(_fileName)
                            ? new ZipFileEntryContentSource(_fileName, entry.FileName)
                            : new ZipStreamEntryContentSource(entry);
                        break;
                    case PackagedFileLoadMode.PersistTempFiles:
                        contentSource = new TempFileContentSource(entry);
                        break;
                    default:
                        // The mode is checked inside the loop, so a package with no packaged
                        // entries returns an empty list even for an unsupported mode.
                        throw new InvalidOperationException("Unsupported packaged file load mode. Mode: " + _packagedFileMode);
                }

                results.Add(new PackagedFile(entry.FileName, contentSource));
            }

            return results;
        }

        /// <summary>
        /// Skips directories and whatever IsRootEntry reports, so the root document never shows up
        /// among the packaged files.
        /// </summary>
        private bool IsPackagedFile(ZipEntry entry)
        {
            if (entry.IsDirectory)
            {
                return false;
            }
            if (entry.IsRootEntry())
            {
                return false;
            }
            return true;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                // Checking IsValueCreated first keeps disposal from forcing a zip parse that never
                // happened.
                if (disposing && _zip.IsValueCreated && _zip.Value != null)
                {
                    _zip.Value.Dispose();
                }
                _disposed = true;
            }
        }

        ~PackagedFileContainerReader()
        {
            // Passes false so the finalizer never touches the managed zip object, which may
            // already have been finalized.
            Dispose(false);
        }

    }
}
