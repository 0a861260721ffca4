using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository
{
    /// <summary>
    /// Reads the historical_events table of one repository version.
    /// </summary>
    internal abstract class HistoricalEventRepository<THistoricalEvent>
        : DbContextRepository<THistoricalEvent>, IHistoricalEventRepository
        where THistoricalEvent : class, IHistoricalEvent, new()
    {
        protected HistoricalEventRepository(IDbContextRepositoryArgs args)
            : base(args)
        {
        }
    }
}
