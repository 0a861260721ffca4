/*
 * Describes a registered agent row with an identity key, a required name of at most 512
 * characters, its owning server, connection state, version strings and message-queue login
 * details. Each timestamp goes through EnsureUtcKind both when it is assigned and when it is read.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Seldavex.PowerTools.Data;

namespace Seldavex.PowerTools.Server.Data.Models
{
    public class Agent : Identifiable<int>
    {
        /// <summary>
        /// Backing fields for the timestamp properties. Outside code sees them only through the
        /// EnsureUtcKind accessors.
        /// </summary>
        private DateTime _registeredTimestampUtc;
        private DateTime _lastCommunicationTimestampUtc;
        private DateTime? _messageQueueCredentialTimestampUtc;

        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public override int Id { get; set; }

        [Required]
        [MaxLength(512)]
        public string Name { get; set; }

        public Guid Key { get; set; }

        public int ServerId { get; set; }

        /// <summary>
        /// Navigation counterpart of ServerId.
        /// </summary>
        public virtual Server Server { get; set; }

        public virtual bool IsConnected { get; set; }

        public DateTime RegisteredTimestampUtc
        {
            get => _registeredTimestampUtc.EnsureUtcKind();
            set => _registeredTimestampUtc = value.EnsureUtcKind();
        }

        public virtual DateTime LastCommunicationTimestampUtc
        {
            get => _lastCommunicationTimestampUtc.EnsureUtcKind();
            set => _lastCommunicationTimestampUtc = value.EnsureUtcKind();
        }

        public string BuildVersion { get; set; }

        public string ProductVersion { get; set; }

        public string InfoVersion { get; set; }

        public string MessageQueueUsername { get; set; }

        public DateTime? MessageQueueCredentialTimestampUtc { 
            // A null stamp reads back as null. EnsureUtcKind runs on the getter side only when a
            // value is present.
            get => _messageQueueCredentialTimestampUtc?.EnsureUtcKind(); 
            set => _messageQueueCredentialTimestampUtc = value.EnsureUtcKind(); }
    }
}
