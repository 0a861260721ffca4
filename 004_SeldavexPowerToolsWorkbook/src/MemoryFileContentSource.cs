using System.IO;

namespace Seldavex.PowerTools.Workbook
{
    /// <summary>
    /// Supplies content from an in-memory array.
    /// </summary>
    public sealed class MemoryFileContentSource : IPackagedFileContentSource
    {
        private readonly byte[] _data;

        /// <summary>
        /// Initializes a new instance of the <see cref="MemoryFileContentSource"/> class.
        /// </summary>
        /// <param name="data">The byte array containing the data.</param>
        public MemoryFileContentSource(byte[] data)
        {
            // The array is kept, not copied, so later changes to it show through in every reader.
            _data = data;
        }

        /// <summary>
        /// Gets the length of the content.
        /// </summary>
        /// <returns>The content length.</returns>
        public long GetLength() => _data.Length;

        /// <summary>
        /// Opens the content for reading.
        /// </summary>
        /// <returns>An object that supports reading the content.</returns>
        public PackagedFileReader Open() => new PackagedFileReader(new MemoryStream(_data));
    }
}
