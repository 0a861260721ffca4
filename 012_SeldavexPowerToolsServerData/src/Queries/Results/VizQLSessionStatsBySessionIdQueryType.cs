/*
 * Carries one category's duration statistics: the average, the maximum and the id of the maximum
 * item.
 */
namespace Seldavex.PowerTools.Server.Data.Queries.Results
{
    public class VizQLSessionStatsBySessionIdQueryType
    {
        public string? Category { get; set; }
        public double AvgDuration { get; set; }
        public int MaxDuration { get; set; }
        public long MaxDurationId { get; set; }
    }
}
