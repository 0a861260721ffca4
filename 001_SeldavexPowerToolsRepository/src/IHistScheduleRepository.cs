namespace Seldavex.PowerTools.Repository
{
    /// <summary>
    /// Repository over the hist_schedules table of the monitored server's repository.
    /// </summary>
    public interface IHistScheduleRepository : ITableauRepository
    {
    }
}
