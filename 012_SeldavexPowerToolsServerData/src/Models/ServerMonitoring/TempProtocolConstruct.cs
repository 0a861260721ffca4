/*
 * Stores one protocol construction seen on a server, keyed by process id and protocol id with its
 * start time, and finds the latest such record for a log entry. The two public
 * FindMatchingProtocol overloads take either a query-completed or a protocol-constructed entry and
 * return null for a null entry. Both pass the server id, process id and protocol id to one private
 * filter. Timestamps go through EnsureUtcKind on both get and set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.LogMonitoring.VizQL;
using Seldavex.PowerTools.Server.Common.Models;
using Seldavex.PowerTools.Server.Data.DataAnnotations;

namespace Seldavex.PowerTools.Server.Data.Models.ServerMonitoring
{
    public class TempProtocolConstruct
        : Identifiable<int>, ITableauRequestId
    {
        /// <inheritdoc />
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public override int Id { get; set; }

        [TableauRequestIdMaxLength]
        public string? TableauRequestId { get; set; }

        [VizQLSessionIdMaxLength]
        public string? SessionId { get; set; }

        public long? ProcessId { get; set; }

        /// <summary>
        /// Uniquely identifies this protocol within Gateway.exe for this process id.
        /// </summary>
        public long? ThreadId { get; set; }

        [MaxLength(512)]
        public string? ProtocolId { get; set; }

        /// <summary>
        /// String representation of a List&lt;string&gt; because Sqlite does not support collections.
        /// </summary>
        public string? ProtocolAttributes { get; set; }

        /// <summary>
        /// String representation of a List&lt;string&gt; because Sqlite does not support collections.
        /// </summary>
        public string? DataSourceAttributes { get; set; }

        public int ServerId { get; set; }
        private Server? _server;
        /// <summary>
        /// Throws UninitializedPropertyException when read before it is assigned or loaded.
        /// </summary>
        public virtual Server Server { get => _server ?? throw new UninitializedPropertyException(nameof(Server)); set => _server = value; }

        /// <summary>
        /// Used to distinguish multiple repeated VizQL Constructions with the same ProtocolId.
        /// </summary>
        private DateTime _startTimestampUtc;
        /// <summary>
        /// Both accessors call EnsureUtcKind, so a value written straight into the backing field is
        /// still normalized when it is read.
        /// </summary>
        public DateTime StartTimestampUtc { get => _startTimestampUtc.EnsureUtcKind(); set => _startTimestampUtc = value.EnsureUtcKind(); }

        /// <summary>
        /// This is an explicit implementation, so only callers holding an ITableauRequestId see it,
        /// and NotMapped keeps it out of the schema.
        /// </summary>
        [NotMapped]
        DateTime ITableauRequestId.TimestampUtc => StartTimestampUtc;

        private DateTime _createdTimestampUtc = Clock.Default.UtcNow;
        public DateTime CreatedTimestampUtc { get => _createdTimestampUtc.EnsureUtcKind(); set => _createdTimestampUtc = value.EnsureUtcKind(); }
    }

    /// <summary>
    /// Extensions to allow finding a <see cref="TempProtocolConstruct"/>.
    /// </summary>
    public static class TempProtocolConstructExtensions
    {
        public static TempProtocolConstruct? FindMatchingProtocol(this IEnumerable<TempProtocolConstruct> collection, int serverId, QueryCompletedEntry entry)
        {
            if (entry == null)
            {
                return null;
            }

            // Converts the entry's process id to long? and keeps null as null, so it can be
            // compared with ProcessId.
            return FindMatchingProtocol(collection, serverId, entry.ProcessId == null ? null : (long)entry.ProcessId, entry.ProtocolId);
        }

        public static TempProtocolConstruct? FindMatchingProtocol(this IEnumerable<TempProtocolConstruct> collection, int serverId, ProtocolConstructedEntry entry)
        {
            if (entry == null)
            {
                return null;
            }

            return FindMatchingProtocol(collection, serverId, entry.ProcessId == null ? null : (long)entry.ProcessId, entry.ProtocolId);
        }

        /// <summary>
        /// All three values must be equal. A null processId matches only rows whose ProcessId is
        /// null, and protocol ids compare case-sensitively. If two rows share the key and started
        /// at 10:00 and 10:05, the 10:05 row is returned. No match, or a null collection, gives
        /// null.
        /// </summary>
        private static TempProtocolConstruct? FindMatchingProtocol(IEnumerable<TempProtocolConstruct>? collection, int serverId, long? processId, string protocolId)
        {
            if (collection == null)
            {
                return null;
            }

            // OrderByDescending is stable, so among rows with equal start times the one earliest
            // in enumeration order is returned.
            return collection
                .Where(x => x.ServerId == serverId && x.ProcessId == processId && x.ProtocolId == protocolId)
                .OrderByDescending(x => x.StartTimestampUtc)
                .FirstOrDefault();
        }
    }
}
