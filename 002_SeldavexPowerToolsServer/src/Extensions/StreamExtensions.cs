using System;
using System.IO;
using System.Linq;

namespace Seldavex.PowerTools.Server.Extensions
{
    public static class StreamExtensions
    {
        /// <summary>
        /// Compared with the first four bytes read as one Int32 in the platform's byte order.
        /// </summary>
        private const int ZIP_LEAD_BYTES = 0x04034b50;

        /// <summary>Returns a value indicating whether the specified stream contains compressed data.</summary>
        /// <param name="stream">An open stream.</param>
        /// <returns>true if compression is detected; otherwise, false.</returns>
        public static bool IsCompressed(this Stream stream)
        {
            // The stream must be readable and seekable, because the check reads from the start and
            // then rewinds.
            if (stream == null)
            {
                throw new ArgumentNullException(nameof(stream));
            }

            if (!stream.CanRead)
            {
                throw new ArgumentException("stream is not readable", nameof(stream));
            }

            if (!stream.CanSeek)
            {
                throw new ArgumentException("stream is not seekable", nameof(stream));
            }

            // this code assumes that all compressed files will be a zip file, which is a 
            // reasonable assumption at this time, but is not the only compression Tableau can create

            if (stream.Length < sizeof(int))
            {
                // Under four bytes cannot hold the lead bytes, so it counts as not compressed.
                return false;
            }

            var firstFourBytes = new byte[sizeof(int)];
            stream.Seek(0, SeekOrigin.Begin);
            stream.Read(firstFourBytes, 0, firstFourBytes.Length);
            // Leaves the position at 0, not where it was before the call, so callers read from the
            // start.
            stream.Seek(0, SeekOrigin.Begin);

            return BitConverter.ToInt32(firstFourBytes, 0) == ZIP_LEAD_BYTES;
        }

        /// <summary>
        /// Returns a value indicating whether the data is compressed.
        /// </summary>
        /// <param name="data">The tableau response content.</param>
        /// <returns>true if compression is detected; otherwise, false.</returns>
        public static bool IsCompressed(this byte[] data)
        {
            if (data == null)
            {
                throw new ArgumentNullException(nameof(data));
            }

            // Same check as the stream overload, without moving any stream position.
            if (data.Length < sizeof(int))
            {
                return false;
            }

            return BitConverter.ToInt32(data.Take(sizeof(int)).ToArray(), 0) == ZIP_LEAD_BYTES;
        }
    }
}
