/*
 * A tracker that keeps no history at all. Its transactions ignore every forget and remember call
 * and always report start position 0. Each file is therefore read from the beginning on every
 * pass. Completing a transaction only sets its Completed flag, and cleanup does nothing.
 */
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace Seldavex.PowerTools.Server.Agent.LogTracking
{
    public class NoopLogFileTracker : ILogFileTracker
    {
        public static readonly NoopLogFileTracker Instance = new();

        /// <summary>
        /// The private constructor leaves the shared Instance as the only tracker.
        /// </summary>
        private NoopLogFileTracker() { }

        public Task<ILogFileTrackerTransaction> BeginTransactionAsync(CancellationToken cancellationToken)
        {
            return Task.FromResult((ILogFileTrackerTransaction)new NoopTransactions());
        }

        public Task CleanupAsync(CancellationToken cancellationToken)
        {
            return Task.CompletedTask;
        }

        private class NoopTransactions : ILogFileTrackerTransaction
        {
            public bool Completed { get; private set; }


            public Task ForgetFileAsync(string fileName)
            {
                return Task.CompletedTask;
            }

            public Task RememberChunkAsync(FileInfo fileInfo, IFileChunkInfo chunkInfo)
            {
                return Task.CompletedTask;
            }

            

            public Task RememberChunksAsync(FileInfo fileInfo, IEnumerable<IFileChunkInfo> chunksInfo)
            {
                return Task.CompletedTask;
            }

            public Task<long> GetStartPositionAsync(FileInfo fileInfo, CancellationToken cancellationToken)
            {
                // 0 means "read from the start", the same value LogFileTrackerTransaction uses
                // when it finds no history.
                return Task.FromResult(0L);
            }

            public Task CompleteAsync()
            {
                // Unlike the real transaction, nothing here checks Completed, so calls after
                // completion still succeed.
                Completed = true;
                return Task.CompletedTask;
            }
        }
    }
}
