/*
 * Reads a workbook from a path on disk. A .twb file is opened directly as text. A .twbx file is
 * opened as a zip archive, and the reader is placed on its workbook entry. The archive stream is
 * kept in _archiveStream, so DisposeManagedResources can close it. ReadPackagedFiles uses the
 * Archive opened by ReadWorkbookFile.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Ionic.Zip;

namespace Seldavex.PowerTools.Workbook
{
    internal class WorkbookFileReader : WorkbookReaderBase
    {
        private readonly string _fileName;
        private Stream? _archiveStream;

        public WorkbookFileReader(string fileName, TableauFileFormat format, PackagedFileLoadMode packagedFileMode) :
            base(format, packagedFileMode)
        {
            _fileName = fileName;
        }

        public override StreamReader ReadWorkbookFile()
        {
            // A repeated call first releases the previous stream and archive before opening the
            // file again.
            if (Archive is not null)
            {
                if (_archiveStream is not null)
                {
                    _archiveStream.Dispose();
                }

                Archive.Dispose();
            }

            if (FileFormat == TableauFileFormat.Twb)
            {
                return new StreamReader(File.Open(_fileName, FileMode.Open, FileAccess.Read, FileShare.Read));
            }
            if (FileFormat == TableauFileFormat.Twbx)
            {
                // The stream is kept in a field, not a using block, because the archive and the
                // entry reader returned from here still read from it.
                _archiveStream = File.Open(_fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
                Archive = ZipFile.Read(_archiveStream, ZipFileHelper.ReadOptions);
                ZipEntry twb = Archive.GetTwbEntry()!;
                if (twb is not null)
                {
                    var reader = twb.OpenReader();
                    if (reader is not null)
                    {
                        return new StreamReader(reader);
                    }
                }
            }

            // Reached for any other format, or when a .twbx has no workbook entry.
            throw new InvalidOperationException("File does not appear to be a Tableau workbook.");
        }

        public override List<PackagedFile> ReadPackagedFiles()
        {
            if (FileFormat == TableauFileFormat.Twbx)
            {
                // In this class, only ReadWorkbookFile assigns Archive, so it must run first. Each
                // content source gets the path and entry name rather than the open entry.
                return Archive.GetPackagedFiles(PackagedFileMode, entry => new ZipFileEntryContentSource(_fileName, entry.FileName));
            }
            else
            {
                return new List<PackagedFile>();
            }
        }

        protected override void DisposeManagedResources()
        {
            base.DisposeManagedResources();

            if (_archiveStream is not null)
            {
                _archiveStream.Dispose();
                // Setting the field to null makes a second disposal skip this step.
                _archiveStream = null;
            }
        }

    }
}
