/*
 * Maps one history row pairing an optional gateway request and view with a duration and the
 * request's start time. Callers can read these values, but only the class, its subclasses or EF
 * Core can assign them.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Seldavex.PowerTools.Data;



namespace Seldavex.PowerTools.Server.Data.Models
{
    public class GatewayRequestInitialLoadRequestHistory : Identifiable<long>
    {
        private DateTime _insertedAtTimeStampUtc;

        [Key]
        public override long Id { get; set; }

        public virtual long? GatewayRequestId { get; protected set; }

        public virtual long? ViewId { get; protected set; }

        public virtual TimeSpan Duration { get; protected set; }

        /// <summary>
        /// The database fills this in, and EF Core does not send it on insert or update.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
        public DateTime InsertedAtUtc
        {
            get => _insertedAtTimeStampUtc.EnsureUtcKind();
            set => _insertedAtTimeStampUtc = value.EnsureUtcKind();
        }

        public virtual DateTime GatewayRequestStartTimestampUtc { get; protected set; }
    }
}
