using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Server.Common.Diagnostics;

namespace Seldavex.PowerTools.IO
{
    /// <summary>
    /// Writes a file so that readers see either its old or its new content: a new content is written to a temporary file
    /// next to it and then moved over it; an append that fails is cut back off.
    /// </summary>
    public class AtomicFileWriter
    {
        private readonly ILogger _logger;
        private readonly IMetricsLogger _metricsLogger;

        public AtomicFileWriter(string fileName, ILogger logger, IMetricsLogger metricsLogger)
        {
            FileName = Path.GetFullPath(Guard.AgainstNullEmptyOrWhiteSpace(fileName, nameof(fileName)));
            _logger = logger;
            _metricsLogger = metricsLogger;
        }

        public string FileName { get; }

        public FileInfo File => new FileInfo(FileName);

        /// <summary>
        /// Replaces the file with what <paramref name="write"/> writes.
        /// </summary>
        public async Task CreateAsync(Action<Stream> write, CancellationToken cancel)
        {
            Guard.AgainstNull(write, nameof(write));
            cancel.ThrowIfCancellationRequested();

            Directory.CreateDirectory(Path.GetDirectoryName(FileName));
            var tempFileName = FileName + "." + Guid.NewGuid().ToString("N") + ".tmp";
            try
            {
                using (var stream = new FileStream(tempFileName, FileMode.CreateNew, FileAccess.Write, FileShare.None))
                {
                    write(stream);
                    await stream.FlushAsync(cancel).ConfigureAwait(false);
                    stream.Flush(flushToDisk: true);
                }
                System.IO.File.Move(tempFileName, FileName, overwrite: true);
            }
            catch
            {
                TryDelete(tempFileName);
                throw;
            }
        }

        /// <summary>
        /// Adds what <paramref name="write"/> writes to the end of the file (creating it when missing).
        /// </summary>
        public async Task AppendAsync(Action<Stream> write, CancellationToken cancel)
        {
            Guard.AgainstNull(write, nameof(write));
            cancel.ThrowIfCancellationRequested();

            Directory.CreateDirectory(Path.GetDirectoryName(FileName));
            using (var stream = new FileStream(FileName, FileMode.OpenOrCreate, FileAccess.Write, FileShare.Read))
            {
                var originalLength = stream.Length;
                stream.Seek(0, SeekOrigin.End);
                try
                {
                    write(stream);
                    await stream.FlushAsync(cancel).ConfigureAwait(false);
                    stream.Flush(flushToDisk: true);
                }
                catch
                {
                    _logger?.LogWarning("Append to {file} failed; cutting it back to {length} bytes.", FileName, originalLength);
                    stream.SetLength(originalLength);
                    stream.Flush(flushToDisk: true);
                    throw;
                }
            }
        }

        /// <summary>
        /// Replaces the file with an empty one.
        /// </summary>
        public Task TruncateAsync(CancellationToken cancel) => CreateAsync(_ => { }, cancel);

        private void TryDelete(string fileName)
        {
            try
            {
                System.IO.File.Delete(fileName);
            }
            catch (Exception ex)
            {
                _logger?.LogDebug(ex, "Could not delete {file}.", fileName);
            }
        }
    }
}
