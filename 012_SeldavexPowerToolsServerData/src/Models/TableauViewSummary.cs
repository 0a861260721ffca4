/*
 * Holds aggregated request and query timing figures for a view. It sorts on the stored request
 * duration average and derives a query duration average from the stored sum and count.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Seldavex.PowerTools.Data;
// ReSharper disable AssignNullToNotNullAttribute

namespace Seldavex.PowerTools.Server.Data.Models
{
    public class TableauViewSummary: Identifiable<long>
    {
        private DateTime _updatedAtTimestampUtc;

        [Key]
        public override long Id { get; set; }

        public long RequestCount { get; set; }

        public decimal RequestDurationSum { get; set; }
        public long QueryExecutionCount { get; set; }

        public decimal QueryExecutionDurationSum { get; set; }

        /// <summary>
        /// Both accessors pass the value through EnsureUtcKind. Computed tells Entity Framework
        /// that the database supplies the value.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
        public DateTime UpdatedAtUtc
        {
            get => _updatedAtTimestampUtc.EnsureUtcKind();
            set => _updatedAtTimestampUtc = value.EnsureUtcKind();
        }

        /// <summary>
        /// Sorts on the stored RequestDurationAverage under the key 'duration', not on a value
        /// computed here.
        /// </summary>
        public static SorterKey<TableauViewSummary, decimal> AvgLoadDurationSorter { get; } = new SorterKey<TableauViewSummary, decimal>(x => x.RequestDurationAverage, "duration");

        public decimal RequestDurationAverage { get; set; }

        public TimeSpan LongestRequestDuration { get; set; }

        public long LongestRequestDurationId { get; set; }

        public TimeSpan QueryDurationMax { get; set; }

        public long QueryDurationMaxId { get; set; }

        /// <summary>
        /// Treats the stored sum as milliseconds, so a sum of 1500 over a count of 3 gives 500 ms.
        /// Decimal division by a zero count would throw DivideByZeroException, so a zero count or a
        /// non-positive sum yields TimeSpan.Zero.
        /// </summary>
        [NotMapped]
        public TimeSpan QueryExecutionDurationAverage => (QueryExecutionCount > 0 && QueryExecutionDurationSum > 0) 
                ? TimeSpan.FromMilliseconds(Convert.ToDouble(QueryExecutionDurationSum / QueryExecutionCount))
                : TimeSpan.Zero;
    }
}
