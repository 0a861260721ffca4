/*
 * Maps rows of queryaggregations to an identity key plus average duration and row count, with
 * attributes pinning the lowercase column names.
 */
namespace Seldavex.PowerTools.Server.Data.Queries.Results
{
    public class QueryAggregates
    {
        /// <summary>
        /// The model makes this an identity-by-default bigint column named "id".
        /// </summary>
        [System.ComponentModel.DataAnnotations.Key]
        [System.ComponentModel.DataAnnotations.Schema.Column("id")]
        public long Id { get; set; }
    
        [System.ComponentModel.DataAnnotations.Schema.Column("avgduration")]
        public double AvgDuration { get; set;}

        [System.ComponentModel.DataAnnotations.Schema.Column("avgrowcount")]
        public long AvgRowCount { get; set; }
    }
}
