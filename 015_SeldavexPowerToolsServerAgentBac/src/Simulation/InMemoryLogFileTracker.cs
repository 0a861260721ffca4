using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.IO;
using Seldavex.PowerTools.Server.Agent.LogTracking;

namespace Seldavex.PowerTools.Server.Agent.Background.Simulation
{
    /// <summary>
    /// Remembers, in memory only, how far each file has been read in this run: a replay reads every file once from its
    /// start and keeps nothing afterwards.
    /// </summary>
    public class InMemoryLogFileTracker : ILogFileTracker
    {
        private readonly ConcurrentDictionary<string, long> _endPositions = new ConcurrentDictionary<string, long>(PathComparer.Default);

        public Task<ILogFileTrackerTransaction> BeginTransactionAsync(CancellationToken cancellationToken)
            => Task.FromResult<ILogFileTrackerTransaction>(new Transaction(_endPositions));

        public Task CleanupAsync(CancellationToken cancellationToken) => Task.CompletedTask;

        private sealed class Transaction : ILogFileTrackerTransaction
        {
            private readonly ConcurrentDictionary<string, long> _endPositions;

            public Transaction(ConcurrentDictionary<string, long> endPositions)
            {
                _endPositions = endPositions;
            }

            public bool Completed { get; private set; }

            public Task ForgetFileAsync(string fileName)
            {
                _endPositions.TryRemove(fileName, out _);
                return Task.CompletedTask;
            }

            public Task<long> GetStartPositionAsync(FileInfo fileInfo, CancellationToken cancellationToken)
                => Task.FromResult(_endPositions.TryGetValue(fileInfo.FullName, out var position) ? position : 0L);

            public Task RememberChunkAsync(FileInfo fileInfo, IFileChunkInfo chunkInfo)
            {
                _endPositions[fileInfo.FullName] = chunkInfo.EndPosition;
                return Task.CompletedTask;
            }

            public Task RememberChunksAsync(FileInfo fileInfo, IEnumerable<IFileChunkInfo> chunksInfo)
            {
                var last = chunksInfo?.LastOrDefault();
                return last == null ? Task.CompletedTask : RememberChunkAsync(fileInfo, last);
            }

            public Task CompleteAsync()
            {
                Completed = true;
                return Task.CompletedTask;
            }
        }
    }
}
