using System;
using Seldavex.PowerTools.Data;

namespace Seldavex.PowerTools.Server.Data.Models.ServerMonitoring
{
    /// <summary>
    /// Incident details for a Hyper query that spooled, linked through HyperQueryExecutionId.
    /// </summary>
    public class HyperSpoolingIncidentContext : IncidentContext
    {
        public Guid HyperQueryExecutionId { get; set; }
        
        /// <summary>
        /// Stays null until loaded, and the getter throws rather than returning null.
        /// </summary>
        private HyperQueryExecution _hyperQueryExecution;
        
        /// <summary>
        /// Represents the details special to the Hyper query that impacted the server.
        /// </summary>
        public HyperQueryExecution HyperQueryExecution
        {
            get => _hyperQueryExecution ?? throw new UninitializedPropertyException(nameof(HyperQueryExecution));
            set => _hyperQueryExecution = value;
        }
    }
}
