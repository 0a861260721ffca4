/*
 * Result row with a nullable text Category, a double average, an int maximum and a long id.
 */
namespace Seldavex.PowerTools.Server.Data.Queries.Results
{
    public class VizQLSessionStatsBySessionIdQueryType
    {
        public double AvgDuration { get; set; }

        public string? Category { get; set; }

        public int MaxDuration { get; set; }

        public long MaxDurationId { get; set; }
    }
}
