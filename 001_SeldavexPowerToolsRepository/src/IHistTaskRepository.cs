namespace Seldavex.PowerTools.Repository
{
    /// <summary>
    /// Repository over the hist_tasks table of the monitored server's repository.
    /// </summary>
    public interface IHistTaskRepository : ITableauRepository
    {
    }
}
