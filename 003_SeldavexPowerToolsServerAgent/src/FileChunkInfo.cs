using System;
using System.Security.Cryptography;

namespace Seldavex.PowerTools.Server.Agent
{
    /// <summary>
    /// Represents value information about a file.
    /// </summary>
    public class FileChunkInfo : IFileChunkInfo
    {
        /// <summary>
        /// Gets the byte offset in the file at which to begin reading.
        /// </summary>
        public long StartPosition { get; }

        /// <summary>
        /// Gets the inclusive byte offset in the file at which to stop reading.
        /// </summary>
        public long EndPosition { get; }

        /// <summary>
        /// Gets a value that indicates whether the file is locked.
        /// </summary>
        public bool IsFileLocked { get; }

        /// <summary>
        /// Gets the hash of the file contents.
        /// </summary>
        public string Hash { get; }

        /// <summary>
        /// Gets a value that indicates whether the file exists.
        /// </summary>
        public bool Exists { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="FileChunkInfo" /> class.
        /// </summary>
        /// <param name="exists"></param>
        /// <param name="startPosition"></param>
        /// <param name="endPosition"></param>
        /// <param name="hash"></param>
        /// <exception cref="ArgumentOutOfRangeException">startPosition - The start position must be greater than or equal to zero.
        ///   - or -
        ///   endPosition - The end position must be -1 or greater than or equal to start position.</exception>
        public FileChunkInfo(
            bool exists,
            long startPosition,
            long endPosition,
            string hash,
            bool isFileLocked = false)
        {
            // Zero is a valid start, so a chunk may begin at the first byte of the file.
            if (startPosition < 0)
            {
                throw new ArgumentOutOfRangeException(nameof(startPosition), startPosition, "startPosition must be greater than or equal to zero.");
            }

            // An end of -1 is accepted with any start. Otherwise the end is inclusive and may
            // equal the start, so a one-byte chunk such as 10..10 is valid.
            if ((endPosition != -1) && (endPosition < startPosition))
            {
                throw new ArgumentOutOfRangeException(nameof(endPosition), endPosition, "endPosition must be greater than or equal to startPosition.");
            }

            // Positions are stored even when the file is missing or locked, so such chunks still
            // keep their range.
            this.Exists = exists;
            this.StartPosition = startPosition;
            this.EndPosition = endPosition;
            this.IsFileLocked = isFileLocked;

            // A missing or locked file has no readable content, so its hash is always the empty
            // string and any hash passed in is ignored.
            if (!exists || isFileLocked)
            {
                this.Hash = String.Empty;
            }
            else
            {
                // A readable file must come with a hash, so a chunk that exists and is unlocked
                // never carries an empty hash.
                if (String.IsNullOrEmpty(hash))
                {
                    throw new ArgumentNullOrEmptyException(nameof(hash));
                }

                this.Hash = hash;
            }
        }
    }
}
