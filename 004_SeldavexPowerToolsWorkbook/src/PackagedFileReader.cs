using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Seldavex.PowerTools.Workbook
{
    /// <summary>
    /// Encapsulates stream access to a <see cref="PackagedFile"/>.  Some implementations of <see cref="IPackagedFileContentSource"/> require
    /// state to be maintained while data is read.  For example, a ZIP entry pulled directly from an uncompressed Twbx package might be
    /// accessed directly from disk.  In that case, the disposal of this reader will also close the zip file, releasing the lock that
    /// keeps another process from modifying the twbx.
    /// </summary>
    public sealed class PackagedFileReader : IDisposable
    {
        private readonly Stream _stream;
        private readonly IDisposable _dependency;

        private bool _disposed;

        /// <summary>
        /// Gets a value indicating whether the object is disposed.
        /// </summary>
        /// <value>
        /// A value indicating whether the object is disposed.
        /// </value>
        public bool IsDisposed => _disposed;

        /// <summary>
        /// Throws NotSupportedException when the wrapped stream cannot seek.
        /// </summary>
        public long Length => _stream.Length;

        /// <summary>
        /// Initializes a new instance of the <see cref="PackagedFileReader"/> class.
        /// </summary>
        /// <param name="stream">The content stream.</param>
        public PackagedFileReader(Stream stream)
        {
            if (stream == null)
                throw new ArgumentNullException(nameof(stream));

            _stream = stream;
            _dependency = null;
        }

        /// <summary>
        /// Only this overload takes a dependency, and it must not be null; it is released together
        /// with the stream.
        /// </summary>
        internal PackagedFileReader(Stream stream, IDisposable dependency)
        {
            if (stream == null)
                throw new ArgumentNullException(nameof(stream));
            if (dependency == null)
                throw new ArgumentNullException(nameof(dependency));

            _stream = stream;
            _dependency = dependency;
        }

        /// <summary>
        /// This is the stream the reader disposes; it must not be used after the reader is
        /// disposed.
        /// </summary>
        public Stream BaseStream => _stream;

        /// <summary>
        /// Releases all resources used by this <see cref="PackagedFileReader"/>.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The stream is closed before its dependency, so reading has ended before whatever backs
        /// it is released. On the finalizer path neither is touched, since either may already have
        /// been finalized; only the flag is set.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    _stream?.Dispose();
                    _dependency?.Dispose();
                }

                _disposed = true;
            }
        }

        /// <summary>
        /// Releases unmanaged resources and performs other cleanup operations before the
        /// <see cref="PackagedFileReader"/> is reclaimed by garbage collection.
        /// </summary>
        ~PackagedFileReader()
        {
            Dispose(false);
        }
    }
}
