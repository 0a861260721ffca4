using System;
using System.IO;

namespace Seldavex.PowerTools.IO
{
    /// <summary>
    /// A new, empty directory under the system's temporary folder, deleted with its contents on dispose.
    /// </summary>
    public sealed class TempDirectory : IDisposable
    {
        public TempDirectory()
        {
            Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
            Directory.CreateDirectory(Path);
        }

        /// <summary>The full path of the directory.</summary>
        public string Path { get; }

        public void Dispose()
        {
            if (Directory.Exists(Path))
            {
                Directory.Delete(Path, true);
            }
        }
    }
}
