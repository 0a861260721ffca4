using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Seldavex.PowerTools.Data;

namespace Seldavex.PowerTools.Server.Data.Models.ServerMonitoring
{
    /// <summary>
    /// Model for specified context of incident record for ProcessDown case
    /// </summary>
    public class ProcessDownIncidentContext : Identifiable<long>, IIncidentContext
    {
        #region Serializable properties

        /// <summary>
        /// Database-generated identity key.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public override long Id { get; set; }

        /// <summary>
        /// Foreign key to the parent incident.
        /// </summary>
        public virtual long IncidentId { get; set; }

        public virtual Incident Incident { get; set; }

        /// <summary>
        /// Maps each process down incident to one process downed status change, history should not be deleted
        /// </summary>
        public Guid TableauProcessStatusHistoryId { get; set; }
        /// <summary>
        /// Navigation for TableauProcessStatusHistoryId.
        /// </summary>
        public TableauProcessStatusHistory TableauProcessStatusHistory { get; set; }

        #endregion
    }
}
