using System.IO;

namespace Seldavex.PowerTools.Workbook
{
    /// <summary>
    /// The images used throughout the Tableau file.
    /// </summary>
    public abstract class ImageBase
    {
        /// <summary>
        /// Gets the byte array of the image.
        /// </summary>
        /// <returns>The byte array of the image.</returns>
        /// <exception cref="TableauFileException">
        /// The existing image is malformed and cannot be parsed.
        /// OR
        /// A custom image could not be found at the specified path.
        /// </exception>
        public abstract byte[] GetImageBytes();

        /// <summary>
        /// Opens the stream reader for the image. Note that the caller must dispose of the returned stream.
        /// </summary>
        /// <returns>The stream reader for the image.</returns>
        /// <exception cref="TableauFileException">
        /// The existing image is malformed and cannot be parsed.
        /// OR
        /// A custom image could not be found at the specified path.
        /// </exception>
        public Stream OpenStream() => new MemoryStream(GetImageBytes());
    }
}
