/*
 * An in-memory history serializer that stores nothing. Saving ignores the operations and returns
 * the given histories with 0. Loading always starts from an empty history list. The singleton
 * factory returns a new serializer for any key.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Threading;
using System.Threading.Tasks;

namespace Seldavex.PowerTools.Server.Agent.LogTracking
{
    public class MemoryFileHistorySerializer : FileHistorySerializerBase
    {
        /// <summary>
        /// Only a null check runs. The operations are discarded, so nothing outlives the returned
        /// object.
        /// </summary>
        protected override Task<ILogFileTrackerData> SaveToDiskAsync(IEnumerable<IFileHistory> history, IEnumerable<ILogFileTrackerOperation> operations, CancellationToken cancellationToken)
        {
            Guard.AgainstNull(history, nameof(history));
            return Task.FromResult((ILogFileTrackerData)new LogFileTrackerData(history, 0));
        }

        /// <summary>
        /// Every load starts with no history, so a tracker using this serializer reads every file
        /// from the beginning.
        /// </summary>
        protected override Task<ILogFileTrackerData> LoadFromDiskAsync(CancellationToken cancellationToken)
        {
            return Task.FromResult((ILogFileTrackerData)new LogFileTrackerData(ImmutableList<IFileHistory>.Empty, 0));
        }
    }

    public class MemoryFileHistorySerializerFactory : IFileHistorySerializerFactory
    {
        private MemoryFileHistorySerializerFactory()
        {
        }

        /// <summary>
        /// The key is ignored, and each call creates an independent serializer.
        /// </summary>
        public IFileHistorySerializer Create(string key)
        {
            return new MemoryFileHistorySerializer();
        }

        public static readonly MemoryFileHistorySerializerFactory Instance = new MemoryFileHistorySerializerFactory();
    }
}
