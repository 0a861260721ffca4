using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data.DataAnnotations;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Data.Models.ServerMonitoring
{
    /// <summary>
    /// Contains state information related to the hardware metric triggers, including timestamps.
    /// </summary>
    public class TempHardwareTriggerState
        : Identifiable<int>
    {
        /// <inheritdoc />
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public override int Id { get; set; }

        public string? TriggerHash { get; set; }

        public int ServerId { get; set; }

        /// <summary>
        /// Id of the tableau:processes controlled by tabadmincontroller.
        /// </summary>
        public int? TableauProcessId { get; set; }

        /// <summary>
        /// Timestamp the current trigger went above threshold.
        /// </summary>
        public DateTime? TriggerStartTimestampUtc { get; set; }

        /// <summary>
        /// Timestamp the current trigger went back below threshold.
        /// </summary>
        public DateTime? TriggerEndTimestampUtc { get; set; }

        public DateTime CreatedTimestampUtc { get; set; }

        /// <summary>
        /// Optional link to an Incident; null when no incident is attached.
        /// </summary>
        public long? RunningIncidentId { get; set; }

        public Incident? RunningIncident { get; set; }

        /// <summary>
        /// Not stored: the key is built from TriggerHash, ServerId and TableauProcessId on each
        /// read, so changing the returned key writes nothing back.
        /// </summary>
        [NotMapped]
        public HardwareTriggerStateKey DeserializedKey
        {
            get => new HardwareTriggerStateKey(TriggerHash, ServerId, TableauProcessId);
            // Assigning a key overwrites all three columns together so they stay consistent with
            // one another.
            set
            {
                TriggerHash = value.TriggerHash;
                ServerId = value.ServerId;
                TableauProcessId = value.TableauProcessId;
            }
        }
    }
}
