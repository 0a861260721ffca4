namespace Seldavex.PowerTools.Repository
{
    /// <summary>
    /// Repository over the views table of the monitored server's repository.
    /// </summary>
    public interface IViewRepository : ITableauRepository
    {
    }
}
