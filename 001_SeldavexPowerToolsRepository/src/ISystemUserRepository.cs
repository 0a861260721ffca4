namespace Seldavex.PowerTools.Repository
{
    /// <summary>
    /// Repository over the system_users table of the monitored server's repository.
    /// </summary>
    public interface ISystemUserRepository : ITableauRepository
    {
    }
}
