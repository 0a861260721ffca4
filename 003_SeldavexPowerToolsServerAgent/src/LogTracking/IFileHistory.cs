using System;
using System.Collections.Immutable;

namespace Seldavex.PowerTools.Server.Agent.LogTracking
{
    /// <summary>
    /// What the agent has read of one log file: its name, last write time and the chunks read so far.
    /// </summary>
    public interface IFileHistory
    {
        /// <summary>Name of the file.</summary>
        string FileName { get; }

        /// <summary>True when the history no longer matches the file and is to be dropped.</summary>
        bool Invalidated { get; }

        /// <summary>Last write time of the file when the last chunk was read.</summary>
        DateTime LastWriteTimeUtc { get; }

        /// <summary>End position of the last chunk read.</summary>
        long LastReadEndPosition { get; }

        /// <summary>The chunks read, in the order they were read.</summary>
        IImmutableList<IFileChunkInfo> ChunksRead { get; }

        /// <summary>Returns a copy with the chunk appended.</summary>
        IFileHistory WithChunk(string fileName, DateTime lastWriteTimeUtc, IFileChunkInfo lastChunkRead);

        /// <summary>Returns a copy under another file name.</summary>
        IFileHistory WithFileName(string fileName);

        /// <summary>Returns a copy marked invalidated.</summary>
        IFileHistory AsInvalidated();
    }
}
