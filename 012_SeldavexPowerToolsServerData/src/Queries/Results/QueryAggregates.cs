/*
 * Maps rows of the queryaggregations table, giving each id an average duration and an average row
 * count through explicit column names.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace Seldavex.PowerTools.Server.Data.Queries.Results
{
    [Table("queryaggregations")]
    public class QueryAggregates
    {
        [Column("id")]
        public long Id { get; set; }

        [Column("avgduration")]
        public double AvgDuration { get; set; }

        [Column("avgrowcount")]
        public long AvgRowCount { get; set; }
    }
}
