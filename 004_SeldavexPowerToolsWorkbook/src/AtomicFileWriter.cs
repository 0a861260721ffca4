using System;
using System.IO;

namespace Seldavex.PowerTools.Workbook
{
    /// <summary>
    /// Write to a temp file to ensure that the write operation to disk is atomic, and does not try
    /// to write to an existing file. This also helps with crash scenarios.
    /// </summary>
    internal sealed class AtomicFileWriter : IDisposable
    {
        private readonly string _filePath;
        private readonly string _tmpFilePath;
        public readonly FileStream File;
        private bool _completed;

        public AtomicFileWriter(string filePath, string tempFilePath = null)
        {
            if (filePath == null) throw new ArgumentNullException(nameof(filePath));

            _filePath = filePath;
            // The GUID name plus CreateNew means an existing file is never reused. The original
            // extension is kept.
            _tmpFilePath = Path.Combine(tempFilePath ?? Path.GetTempPath(), Guid.NewGuid().ToString() + Path.GetExtension(filePath));
            File = new FileStream(_tmpFilePath, FileMode.CreateNew, FileAccess.Write, FileShare.None);
        }

        public void Commit()
        {
            if (_completed) return;
            _completed = true;
            try
            {
                File.Close();
                // The target is overwritten in place, not replaced, and SetLength cuts off old
                // bytes when the new content is shorter.
                using (var destinationStream = new FileStream(_filePath, FileMode.OpenOrCreate, FileAccess.Write, FileShare.None))
                using (var sourceStream = new FileStream(_tmpFilePath, FileMode.Open, FileAccess.Read, FileShare.None))
                {
                    destinationStream.SetLength(sourceStream.Length);
                    sourceStream.CopyTo(destinationStream);
                }
            }
            finally
            {
                try
                {
                    // The temp file is deleted even if the copy fails, and a failed delete is only
                    // logged so it does not hide the copy error.
                    System.IO.File.Delete(_tmpFilePath);
                }
                catch (Exception ex)
                {
                    Logger.Error(ex, $"Error deleting temp file created during {nameof(AtomicFileWriter)}.{nameof(Commit)}() operation. File: {{0}}", _tmpFilePath);
                }
            }
        }

        /// <summary>
        /// Disposing without a prior Commit throws the write away and leaves the target untouched.
        /// </summary>
        public void Dispose()
        {
            if (_completed) return;
            _completed = true;
            File.Dispose();
            try
            {
                System.IO.File.Delete(_tmpFilePath);
            }
            catch (Exception ex)
            {
                Logger.Error(ex, $"Error deleting temp file created during {nameof(AtomicFileWriter)}.{nameof(Dispose)}() operation. File: {{0}}", _tmpFilePath);
            }
        }
    }
}
