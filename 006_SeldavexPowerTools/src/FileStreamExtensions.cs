using System;
using System.IO;
using Microsoft.Extensions.Logging;

namespace Seldavex.PowerTools;

/// <summary>
/// Opening files.
/// </summary>
public static class FileStreamExtensions
{
    /// <summary>
    /// Opens an existing file for reading only, letting other processes share it as
    /// <paramref name="share"/> allows (for instance a log file the server is still writing).
    /// A failure to open is logged and thrown again.
    /// </summary>
    public static FileStream GetReadOnlyFileStream(this string filePath, FileShare share, ILogger logger)
    {
        Guard.AgainstNullEmptyOrWhiteSpace(filePath, nameof(filePath));
        Guard.AgainstNull(logger, nameof(logger));

        try
        {
            return new FileStream(filePath, FileMode.Open, FileAccess.Read, share);
        }
        catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
        {
            logger.LogWarning(ex, "Could not open {file} for reading.", filePath);
            throw;
        }
    }
}
