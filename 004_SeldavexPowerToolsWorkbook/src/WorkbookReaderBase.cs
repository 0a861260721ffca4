/*
 * Shared base for workbook readers: it keeps the file format, the packaged-file load mode and an
 * open zip archive, and subclasses read the workbook and its packaged files. Dispose or the
 * finalizer runs the cleanup once, and only Dispose releases the archive.
 */
using Ionic.Zip;
using System;
using System.Collections.Generic;
using System.IO;

namespace Seldavex.PowerTools.Workbook
{
    public abstract class WorkbookReaderBase : IWorkbookReader
    {
        private bool _disposed = false;

        protected TableauFileFormat FileFormat { get; }

        protected PackagedFileLoadMode PackagedFileMode { get; }

        protected ZipFile Archive { get; set; }

        protected WorkbookReaderBase(TableauFileFormat fileFormat, PackagedFileLoadMode packagedFileMode)
        {
            FileFormat = fileFormat;
            PackagedFileMode = packagedFileMode;
        }

        /// <summary>
        /// Nulling the archive after disposing it stops a later call from disposing it twice.
        /// Overrides that skip the base call leave it open.
        /// </summary>
        protected virtual void DisposeManagedResources()
        {
            if (Archive != null)
            {
                Archive.Dispose();
                Archive = null;
            }
        }

        public abstract List<PackagedFile> ReadPackagedFiles();

        public abstract StreamReader ReadWorkbookFile();

        /// <summary>
        /// An entry counts as a packaged file unless it is a directory or IsRootEntry returns true
        /// for it.
        /// </summary>
        protected bool IsPackagedFile(ZipEntry entry)
        {
            if (entry.IsDirectory)
                return false;

            if (entry.IsRootEntry())
                return false;

            return true;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (_disposed)
                return;

            // disposing is false only when the finalizer calls this, and then the archive is left
            // alone.
            if (disposing)
            {
                DisposeManagedResources();
            }

            _disposed = true;
        }

        ~WorkbookReaderBase()
        {
            Dispose(false);
        }
    }
}
