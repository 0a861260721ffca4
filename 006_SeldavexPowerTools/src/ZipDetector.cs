using System;
using System.IO;

namespace Seldavex.PowerTools
{
    public static class ZipDetector
    {
        /// <summary>
        /// This is compared with the first four bytes read as a little-endian Int32 by BitConverter
        /// on little-endian platforms.
        /// </summary>
        private const int ZIP_LEAD_BYTES = 0x04034b50;

        /// <summary>
        /// Tests if a stream is compressed using ZIP. Note that the stream must support
        /// seeking and the position of the stream is preserved.
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        public static bool IsZip(Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }

            if (!stream.CanSeek)
            {
                throw new ArgumentException("stream must be seekable", "stream");
            }

            long streamPosition = stream.Position;

            try
            {
                byte[] bytes = new byte[4];
                // The count returned by Read is ignored. On a stream with fewer than 4 bytes left,
                // the unread slots stay zero.
                stream.Read(bytes, 0, 4);
                return BitConverter.ToInt32(bytes, 0) == ZIP_LEAD_BYTES;
            }
            finally
            {
                // Ensure stream position is preserved even if Read throws an exception
                stream.Position = streamPosition;
            }
        }
    }
}
