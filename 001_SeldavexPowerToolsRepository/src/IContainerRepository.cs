namespace Seldavex.PowerTools.Repository
{
    /// <summary>
    /// Repository over the container_service.containers table of the monitored server's repository.
    /// </summary>
    public interface IContainerRepository : ITableauRepository
    {
    }
}
