/*
 * Keeps a packaged file's bytes in a temporary file on disk. The public constructor copies a zip
 * entry into a new, randomly named file. The private constructor wraps a path that already holds
 * the data, and Copy uses it. Open gives a new read-only stream on each call, and GetLength reads
 * the size from the file on disk.
 */
using System;
using System.IO;
using Ionic.Crc;
using Ionic.Zip;

namespace Seldavex.PowerTools.Workbook
{
    /// <summary>
    /// Represents packaged file with data stored in a temporary file.
    /// </summary>
    internal sealed class TempFileContentSource : IPackagedFileContentSource
    {
        public TempFileContentSource(ZipEntry entry, string? tempPathOverride = null)
        {
            // The caller's folder is used when one is given; otherwise the system temp folder is
            // used.
            string? tempPath = tempPathOverride ?? Path.GetTempPath();
            string fullName = Path.Combine(tempPath, Path.GetRandomFileName());
            // Adds the value of entry.GetFileNameExtension() to the random name, so the temp file
            // keeps that extension.
            fullName += entry.GetFileNameExtension();
            using CrcCalculatorStream zipStream = entry.OpenReader();
            using FileStream tempStream = new(fullName, FileMode.CreateNew, FileAccess.Write, FileShare.None);
            zipStream.CopyTo(tempStream);
            TempFile = new FileInfo(fullName);
        }

        private TempFileContentSource(string tempFileName)
        {
            TempFile = new FileInfo(tempFileName);
        }

        public FileInfo TempFile { get; }

        public TempFileContentSource Copy()
        {
            // GetTempFileName already creates an empty file at that path, so File.Copy needs
            // overwrite: true to succeed.
            string tempFileName = Path.GetTempFileName();
            File.Copy(TempFile.FullName, tempFileName, overwrite: true);
            return new TempFileContentSource(tempFileName);
        }

        public PackagedFileReader Open()
        {
            return new(new FileStream(TempFile.FullName, FileMode.Open, FileAccess.Read));
        }

        public long GetLength()
        {
            return TempFile.Length;
        }
    }
}
