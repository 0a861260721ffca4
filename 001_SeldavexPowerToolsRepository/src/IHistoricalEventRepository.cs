namespace Seldavex.PowerTools.Repository
{
    /// <summary>
    /// Repository over the historical_events table of the monitored server's repository.
    /// </summary>
    public interface IHistoricalEventRepository : ITableauRepository
    {
    }
}
