using System;
using System.IO;

namespace Seldavex.PowerTools;

/// <summary>
/// Thrown when a file stayed locked by another process through every retry; the last error met is
/// the inner exception.
/// </summary>
[Serializable]
public class FileLockRetryFailureException : IOException
{
    public FileLockRetryFailureException(string filePath, Exception innerException)
        : base($"The file \"{filePath}\" could not be accessed because it stayed locked.", innerException)
    {
    }
}
