using System;

namespace Seldavex.PowerTools.Server.Agent.LogTracking
{
    /// <summary>
    /// One change to the tracked file histories.
    /// </summary>
    public interface ILogFileTrackerOperation
    {
        LogFileTrackerOperationType Type { get; }

        string FileName { get; }

        /// <summary>The new name, for <see cref="LogFileTrackerOperationType.RenameFile"/>.</summary>
        string NewFileName { get; }

        /// <summary>The file's last write time, for <see cref="LogFileTrackerOperationType.AddChunk"/>.</summary>
        DateTime? LastWriteTimeUtc { get; }

        /// <summary>The chunk read, for <see cref="LogFileTrackerOperationType.AddChunk"/>.</summary>
        IFileChunkInfo ChunkInfo { get; }
    }
}
