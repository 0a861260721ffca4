using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Newtonsoft.Json;
using Seldavex.PowerTools;
using Seldavex.PowerTools.Server.Common.Serialization;

namespace Seldavex.PowerTools.Server.Agent.LogTracking
{
    ///<inheritdoc/>
    public class FileHistory : IFileHistory
    {
        ///<inheritdoc/>
        public string FileName { get; }

        ///<inheritdoc/>
        public bool Invalidated { get; }

        ///<inheritdoc/>
        public DateTime LastWriteTimeUtc { get; }

        ///<inheritdoc/>
        public long LastReadEndPosition { get; }

        ///<inheritdoc/>
        [JsonConverter(typeof(ConcreteJsonConverter<ImmutableList<FileChunkInfo>>))]
        public IImmutableList<IFileChunkInfo> ChunksRead { get; }

        ///<param name="fileName">The fully-qualified path of the current file.</param>
        ///<param name="lastWriteTimeUtc">The last modified timestamp of the file, in UTC.</param>
        ///<param name="lastChunkRead">The last chunk of the file that was read.</param>
        ///<param name="invalidated">True if the file was invalidated during tracking, e.g. if the file contents changed unexpectedly.</param>
        public FileHistory(
            string fileName,
            DateTime lastWriteTimeUtc,
            IFileChunkInfo lastChunkRead,
            bool invalidated = false)
                : this(fileName, lastWriteTimeUtc, new[] { lastChunkRead }, invalidated)
        { }

        ///<param name="fileName">The fully-qualified path of the current file.</param>
        ///<param name="lastWriteTimeUtc">The last modified timestamp of the file, in UTC.</param>
        ///<param name="chunksRead">All of the chunks of the file that have been read.</param>
        ///<param name="invalidated">True if the file was invalidated during tracking, e.g. if the file contents changed unexpectedly.</param>
        public FileHistory(
            string fileName,
            DateTime lastWriteTimeUtc,
            IEnumerable<IFileChunkInfo> chunksRead,
            bool invalidated = false)
        {
            // Both arguments must be non-empty, because LastReadEndPosition below is taken from
            // the last chunk, which needs at least one.
            if(string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullOrEmptyException(nameof(fileName));
            }
            if(chunksRead.IsNullOrEmpty())
            {
                throw new ArgumentNullOrEmptyException(nameof(chunksRead));
            }

            FileName = fileName;
            LastWriteTimeUtc = lastWriteTimeUtc;
            // Copied into an immutable list, so later changes to the caller's sequence do not
            // affect this history.
            ChunksRead = chunksRead.ToImmutableList();
            // The position comes from the last chunk in list order, not the largest end. For
            // example, chunks ending at 100 then 250 give 250, so chunks must be appended in the
            // order they were read.
            LastReadEndPosition = ChunksRead.Last().EndPosition;
            Invalidated = invalidated;
        }

        ///<inheritdoc/>
        public IFileHistory WithChunk(
            string fileName,
            DateTime lastWriteTimeUtc,
            IFileChunkInfo lastChunkRead)
        {
            if(string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullOrEmptyException(nameof(fileName));
            }
            if(lastChunkRead == null)
            {
                throw new ArgumentNullException(nameof(lastChunkRead));
            }

            // Returns a new history with the chunk appended and leaves this instance unchanged.
            // Adding a chunk always clears Invalidated.
            return new FileHistory(
                fileName,
                lastWriteTimeUtc,
                ChunksRead.Add(lastChunkRead),
                false);
        }

        ///<inheritdoc/>
        public IFileHistory WithFileName(string fileName)
        {
            if(string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullOrEmptyException(nameof(fileName));
            }

            // Renaming keeps the chunks and the timestamp but also clears Invalidated.
            return new FileHistory(
                fileName,
                LastWriteTimeUtc,
                ChunksRead,
                false);
        }

        ///<inheritdoc/>
        public IFileHistory AsInvalidated()
        {
            // Keeps the name, timestamp and chunks; only the flag changes.
            return new FileHistory(
                FileName,
                LastWriteTimeUtc,
                ChunksRead,
                true);
        }
    }
}
