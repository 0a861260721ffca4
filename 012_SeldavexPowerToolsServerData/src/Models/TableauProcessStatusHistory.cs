/*
 * Records one change of a process type on a server port from a previous state to a current one. It
 * stores when the change happened and a database-computed insert time.
 */
using Microsoft.Extensions.Logging;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Common;

namespace Seldavex.PowerTools.Server.Data.Models
{
    public class TableauProcessStatusHistory : Identifiable<System.Guid>
    {
        private DateTime _changedAt;
        private DateTime _insertedAt;

        /// <summary>
        /// The Guid key is generated by the database on insert.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public override System.Guid Id { get; set; }
        public Int32 ServerId { get; set; }
        /// <summary>
        /// Unlike the other process models, this navigation has no throwing getter and can read as
        /// null.
        /// </summary>
        public Server Server { get; set; }
        public TableauProcessType Type { get; set; }
        public uint Port { get; set; }
        public TableauProcessStatus PreviousState { get; set; }
        public TableauProcessStatus CurrentState { get; set; }
        public DateTime ChangedAt { get => _changedAt.EnsureUtcKind(); set => _changedAt = value.EnsureUtcKind(); }

        /// <summary>
        /// The database computes this value, so assigned values are not saved.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
        public DateTime InsertedAt { get => _insertedAt.EnsureUtcKind(); set => _insertedAt = value.EnsureUtcKind(); }

        /// <summary>
        /// Subtracts the raw stored _changedAt from DateTime.UtcNow; for example, a change at 10:00
        /// UTC read at 10:05 UTC gives five minutes.
        /// </summary>
        public TimeSpan TimeSinceChange()
        {
            return DateTime.UtcNow.Subtract(_changedAt);
        }
    }
}
