using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Seldavex.PowerTools.Server.Agent.LogTracking
{
    /// <summary>
    /// A unit of work on the tracked histories, saved by <see cref="CompleteAsync"/>.
    /// </summary>
    public interface ILogFileTrackerTransaction
    {
        bool Completed { get; }

        Task ForgetFileAsync(string fileName);

        /// <summary>Where reading the file resumes.</summary>
        Task<long> GetStartPositionAsync(FileInfo fileInfo, CancellationToken cancellationToken);

        Task RememberChunkAsync(FileInfo fileInfo, IFileChunkInfo chunkInfo);

        Task RememberChunksAsync(FileInfo fileInfo, IEnumerable<IFileChunkInfo> chunksInfo);

        Task CompleteAsync();
    }
}
