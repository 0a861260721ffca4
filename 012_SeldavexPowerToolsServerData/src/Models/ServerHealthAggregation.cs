/*
 * Stores one row of request counts for a server environment, keyed by a long Id and stamped with a
 * start time. It holds a total of initial-load requests alongside separate green, yellow, red and
 * black counts.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Seldavex.PowerTools.Data;

namespace Seldavex.PowerTools.Server.Data.Models
{
    public class ServerHealthAggregation : Identifiable<long>
    {
        [Key]
        public override long Id { get; set; }

        /// <summary>
        /// The navigation property and the foreign key together link the row to a single
        /// environment.
        /// </summary>
        public ServerEnvironment ServerEnvironment { get; set; }
        public int ServerEnvironmentId { get; set; }

        public DateTime StartTimeUTC { get; set; }

        public long TotalInitialLoadRequests { get; set; }
        public long TotalGreenInitialLoadRequests { get; set; }
        public long TotalYellowInitialLoadRequests { get; set; }
        public long TotalRedInitialLoadRequests { get; set; }
        public long TotalBlackInitialLoadRequests { get; set; }
    }
}
