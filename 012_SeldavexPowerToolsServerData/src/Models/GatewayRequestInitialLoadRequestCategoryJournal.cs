/*
 * Maps one journal row linking an optional gateway request and view to an initial-load request
 * category, together with the request's start time and a database-assigned insertion time.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Server.Data.Models
{
    public class GatewayRequestInitialLoadRequestCategoryJournal : Identifiable<long>
    {
        private DateTime _insertedAtTimeStampUtc;

        [Key]
        public override long Id { get; set; }

        public long? GatewayRequestId { get; set; }

        public long? ViewId { get; set; }

        public InitialLoadRequestCategory Category { get; set; }

        public DateTime GatewayRequestStartTimeUtc { get; set; }

        /// <summary>
        /// Computed, so the database supplies this value and EF Core reads it back instead of
        /// writing it. Both accessors still pass it through EnsureUtcKind.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
        public DateTime InsertedAtUtc
        {
            get => _insertedAtTimeStampUtc.EnsureUtcKind();
            set => _insertedAtTimeStampUtc = value.EnsureUtcKind();
        }
    }
}
