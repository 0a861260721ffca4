using System;
using System.IO;
using System.Threading;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Server.Common.Diagnostics;

namespace Seldavex.PowerTools.Server.Common
{
    public static class FileHelper
    {
        private const int MAX_ATTEMPTS = 5;

        /// <summary>
        /// Opens the file for reading, sharing it with writers, and hands the stream to <paramref name="read"/> (which disposes
        /// it). While the file cannot be opened or read (locked, or gone for a moment while it is rolled over), tries again after
        /// <paramref name="retryDelayMilliseconds"/>, up to five attempts in all; then throws a
        /// <see cref="FileLockRetryFailureException"/> holding the last error.
        /// </summary>
        public static T RetryOnFileLock<T>(FileInfo file, Func<Stream, T> read, ILogger logger, IMetricsLogger metricsLogger,
            CancellationToken cancel = default, int retryDelayMilliseconds = 100)
        {
            Guard.AgainstNull(file, nameof(file));
            Guard.AgainstNull(read, nameof(read));

            IOException lastError = null;
            for (var attempt = 1; attempt <= MAX_ATTEMPTS; attempt++)
            {
                cancel.ThrowIfCancellationRequested();
                try
                {
                    var stream = new FileStream(file.FullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete);
                    return read(stream);
                }
                catch (IOException ex)
                {
                    lastError = ex;
                    logger?.LogDebug(ex, "Attempt {attempt} of {maxAttempts} to read {file} failed.", attempt, MAX_ATTEMPTS, file.FullName);
                }

                if (attempt < MAX_ATTEMPTS)
                {
                    cancel.WaitHandle.WaitOne(retryDelayMilliseconds);
                }
            }

            logger?.LogWarning(lastError, "Could not read {file} after {maxAttempts} attempts.", file.FullName, MAX_ATTEMPTS);
            throw new FileLockRetryFailureException(file.FullName, lastError);
        }
    }
}
