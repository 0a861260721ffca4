/*
 * Abstract base for incident context rows: each derived context gets a database-generated long key
 * and an IncidentId foreign key linking it to its owning Incident.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Seldavex.PowerTools.Data;

namespace Seldavex.PowerTools.Server.Data.Models
{
    public abstract class IncidentContext : Identifiable<long>, IIncidentContext
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public override long Id { get; set; }

        public virtual long IncidentId { get; set; }

        public virtual Incident Incident { get; set; }

        protected IncidentContext()
        {

        }
    }
}
