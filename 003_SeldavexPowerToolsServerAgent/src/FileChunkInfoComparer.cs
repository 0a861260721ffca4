using System;
using System.Collections.Generic;

namespace Seldavex.PowerTools.Server.Agent
{
    /// <summary>
    /// Defines methods to support the comparison of two <see cref="FileChunkInfo" /> objects for equality.
    /// </summary>
    public class FileChunkInfoComparer : IEqualityComparer<IFileChunkInfo>
    {
        /// <summary>
        /// The constructor is private, so callers use the shared Default instance.
        /// </summary>
        private FileChunkInfoComparer()
        {
        }

        /// <summary>
        /// Determines whether the specified objects are equal.
        /// </summary>
        /// <param name="x">The first <see cref="FileChunkInfo"/> object of type FileChunkInfo to compare.</param>
        /// <param name="y">The second <see cref="FileChunkInfo"/> object of type FileChunkInfo to compare.</param>
        /// <returns>true if the specified objects are equal; otherwise, false.</returns>
        public bool Equals(IFileChunkInfo? x, IFileChunkInfo? y)
        {
            // Two nulls count as equal, and a null never equals a non-null chunk.
            if ((x == null) && (y == null))
            {
                return true;
            }
            else if ((x == null) || (y == null))
            {
                return false;
            }

            // IsFileLocked is not part of equality. A locked chunk and a missing chunk with the
            // same range both have an empty hash, but they still differ on Exists. Hash is
            // compared with ordinal string equality.
            return x.StartPosition == y.StartPosition
                   && x.EndPosition == y.EndPosition
                   && x.Hash == y.Hash
                   && x.Exists == y.Exists
                ;
        }

        /// <summary>
        /// Returns a hash code for the specified <see cref="FileChunkInfo" />.
        /// </summary>
        /// <param name="obj">A <see cref="FileChunkInfo" /> for which a hash code is to be returned.</param>
        /// <returns>A hash code for the specified <see cref="FileChunkInfo" />.</returns>
        public int GetHashCode(IFileChunkInfo? obj)
        {
            // Null hashes to 0, in line with two nulls being equal.
            if (obj is null)
            {
                return 0;
            }

            // Uses the same four fields as Equals, with the ordinal string hash to match ordinal
            // ==, so equal chunks always get equal hash codes. XOR lets swapped start and end
            // values collide, which is allowed for a hash code.
            return obj.StartPosition.GetHashCode()
                   ^ obj.EndPosition.GetHashCode()
                   ^ obj.Hash.GetHashCode(StringComparison.Ordinal)
                   ^ obj.Exists.GetHashCode()
                ;
        }

        /// <summary>
        /// Gets an instance of <see cref="FileChunkInfoComparer" /> that can be used to compare two objects of type <see cref="FileChunkInfo" /> for equality.
        /// </summary>
        public static readonly FileChunkInfoComparer Default = new FileChunkInfoComparer();
    }
}
