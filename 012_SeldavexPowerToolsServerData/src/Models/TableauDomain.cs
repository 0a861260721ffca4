/*
 * An Entity Framework entity for a domain name under a server environment.
 * UpdateWithManualChangeTracking copies a scraped instance's environment and domain onto this
 * tracked entity and marks what changed.
 */
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data.Interfaces;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Seldavex.PowerTools.Server.Data.DataAnnotations;

namespace Seldavex.PowerTools.Server.Data.Models
{
    public class TableauDomain : Identifiable<int>
    {
        private ServerEnvironment _environment;

        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public override int Id { get; set; }

        public int EnvironmentId { get; set; }

        public ServerEnvironment Environment
        {
            // Throws UninitializedPropertyException when read before the environment is loaded or
            // assigned.
            get => _environment ?? throw new UninitializedPropertyException(nameof(Environment));
            set => _environment = value;
        }

        [TableauDomainMaxLength]
        public string Domain { get; set; }

        /// <summary>
        /// The scraped instance must have Environment set, because its getter throws otherwise. The
        /// comparison uses this entity's EnvironmentId, not its navigation, so this side's
        /// Environment need not be loaded.
        /// </summary>
        public void UpdateWithManualChangeTracking(IDbEntityManualChangeTracker changeTracker, TableauDomain scraped)
        {
            if (EnvironmentId != scraped.Environment.Id)
            {
                // Navigation and foreign key are replaced together and both marked, so they stay
                // consistent.
                Environment = scraped.Environment;
                EnvironmentId = scraped.Environment.Id;
                changeTracker.MarkReferenceModified(this, p => p.Environment);
                changeTracker.MarkPropertyModified(this, p => p.EnvironmentId);
            }

            if (Domain != scraped.Domain)
            {
                Domain = scraped.Domain;
                changeTracker.MarkPropertyModified(this, p => p.Domain);
            }
        }
    }
}
