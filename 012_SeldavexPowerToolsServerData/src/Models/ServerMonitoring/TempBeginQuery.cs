/*
 * Entity row recording the start of a query on a server. It holds optional process and protocol
 * ids, a query hash, the required query text, the event time and the row's creation time.
 */
using System;
using System.ComponentModel.DataAnnotations;

using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Data.Models.ServerMonitoring
{
    public class TempBeginQuery : Identifiable<long>
    {
        /// <inheritdoc />
        [Key, System.ComponentModel.DataAnnotations.Schema.DatabaseGenerated(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.Identity)]
        public override long Id { get; set; }

        public int ServerId { get; set; }
        private Server? _server;
        /// <summary>
        /// Reading Server before it is assigned or loaded throws UninitializedPropertyException,
        /// while ServerId can still be read or set on its own.
        /// </summary>
        public virtual Server Server { get => _server ?? throw new UninitializedPropertyException(nameof(Server)); set => _server = value; }

        public long? ProcessId { get; set; }

        [MaxLength(50)]
        public string? ProtocolId { get; set; }

        public long QueryHash { get; set; }

        [Required]
        public string QueryText { get; set; }

        public DateTime TimestampUtc { get; set; }

        /// <summary>
        /// Defaults to Clock.Default.UtcNow when the object is constructed, and any assignment
        /// overrides it.
        /// </summary>
        public DateTime CreatedTimestampUtc { get; set; } = Clock.Default.UtcNow;
    }
}
