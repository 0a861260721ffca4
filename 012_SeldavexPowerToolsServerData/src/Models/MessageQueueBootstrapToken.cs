/*
 * Entity for a bootstrap token bound to one server environment, holding a required value and a UTC
 * expiry.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Server.Data.Models
{
    public class MessageQueueBootstrapToken : Identifiable<int>, IMessageQueueBootstrapToken
    {
        #region Inherits Identifiable<int>
        /// <summary>
        /// MessageQueue Bootstrap Token ID
        /// <see cref="Identifiable{T}.Id" />
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public override int Id { get; set; }
        #endregion

        public virtual int ServerEnvironmentId { get; set; }

        ServerEnvironment _serverEnvironment;
        public virtual ServerEnvironment ServerEnvironment
        {
            // If the navigation was never set or loaded, reading it throws
            // UninitializedPropertyException instead of returning null.
            get => _serverEnvironment ?? throw new UninitializedPropertyException(nameof(ServerEnvironment));
            set => _serverEnvironment = value;
        }

        DateTime _expirationUtc;
        [Required]
        public DateTime ExpirationUtc { get => _expirationUtc; set => _expirationUtc = value.EnsureUtcKind(); }


        [Required]
        public string Value { get; set; }
    }
}
