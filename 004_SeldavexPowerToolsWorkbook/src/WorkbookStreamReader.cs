using System;
using System.Collections.Generic;
using System.IO;
using Ionic.Zip;

namespace Seldavex.PowerTools.Workbook
{
    /// <summary>
    /// Reads workbook data from a stream.
    /// </summary>
    public class WorkbookStreamReader : WorkbookReaderBase
    {
        private readonly Stream _file;

        /// <summary>
        /// Creates a new workbook reader around the given stream.
        /// </summary>
        /// <param name="fileStream">A stream object representing the workbook data.</param>
        /// <param name="format">The workbook format. "Twb" or "Twbx".</param>
        /// <param name="packagedFileMode">Type of IO-bound operation to perform with packaged files upon loading.</param>
        public WorkbookStreamReader(Stream fileStream, TableauFileFormat format,
            PackagedFileLoadMode packagedFileMode) : base(format, packagedFileMode)
        {
            _file = fileStream;
        }

        /// <summary>
        /// For Twb the stream is read directly. For Twbx the archive is opened once and kept for
        /// ReadPackagedFiles.
        /// </summary>
        public override StreamReader ReadWorkbookFile()
        {
            if (FileFormat == TableauFileFormat.Twb)
            {
                return new StreamReader(_file);
            }
            if (FileFormat == TableauFileFormat.Twbx)
            {
                // The archive is reused on later calls rather than read again from the stream.
                Archive ??= ZipFile.Read(_file, ZipFileHelper.ReadOptions);
                ZipEntry twb = Archive.GetTwbEntry();
                if (twb is not null)
                {
                    var reader = twb.OpenReader();
                    if (reader is not null)
                    {
                        return new StreamReader(reader);
                    }
                }
            }

            throw new InvalidOperationException("File does not appear to be a Tableau workbook.");
        }

        public override List<PackagedFile> ReadPackagedFiles()
        {
            if (FileFormat == TableauFileFormat.Twbx)
            {
                // Entry content is read from the open archive, so the stream must stay open while
                // packaged files are in use.
                Archive ??= ZipFile.Read(_file, ZipFileHelper.ReadOptions);
                return Archive.GetPackagedFiles(PackagedFileMode, entry => new ZipStreamEntryContentSource(entry));
            }
            else
            {
                // A plain workbook has no packaged files, so an empty list is returned.
                return new List<PackagedFile>();
            }
        }
    }
}
